using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;

namespace DradaRex.Terminal
{
    /// <summary>
    /// Helpers shared by the models, controllers and views.
    /// </summary>
    internal static class Utils
    {
        /// <summary>
        /// Adds the items one at a time, so every listener sees one Add per item.
        /// </summary>
        public static void AddRange<T>(this Collection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
                collection.Add(item);
        }

        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items)
                action(item);
        }

        /// <summary>
        /// Returns the element itself or its nearest ancestor of type T, or null when there is
        /// none.
        /// </summary>
        public static T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
        {
            // Text elements such as Run are not visuals, so their parent comes from the logical
            // tree.
            while (child != null && !(child is T))
                child = (child is Visual) ? VisualTreeHelper.GetParent(child) : LogicalTreeHelper.GetParent(child);

            return child as T;
        }

        /// <summary>
        /// Returns the first child element with the given local name, whatever its namespace.
        /// Throws FormatException, naming the element, when there is none.
        /// </summary>
        public static XElement ElementEx(this XContainer container, string localName)
        {
            return container.Elements().FirstOrDefault(e => e.Name.LocalName == localName)
                ?? throw new FormatException("Element \"" + localName + "\" not found.");
        }
    }
}
