// Stand-in for the AvalonDock docking package (not served by any registry here): writes the layout
// as XML and reads it back. Elements are named after the layout classes (LayoutRoot, LayoutPanel
// with Orientation, LayoutDocumentPane, LayoutAnchorablePane, LayoutDocument, LayoutAnchorable);
// panels and panes carry their Size (a star weight), contents their ContentId and Title, and hidden
// anchorables IsHidden="true".
using System;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Xml.Linq;

namespace Xceed.Wpf.AvalonDock.Layout.Serialization
{
    public class XmlLayoutSerializer
    {
        readonly DockingManager manager;

        public XmlLayoutSerializer(DockingManager manager)
        {
            this.manager = manager;
        }

        /// <summary>
        /// Raised for each content while a layout is read, so that the caller binds its Content. A
        /// content left without one is dropped.
        /// </summary>
        public event EventHandler<LayoutSerializationCallbackEventArgs> LayoutSerializationCallback;

        public void Serialize(TextWriter writer)
        {
            Write(manager.Layout).Save(writer);
        }

        /// <summary>Reads a layout written by Serialize and puts it in the manager in place of the current one.</summary>
        public void Deserialize(TextReader reader)
        {
            var root = (LayoutRoot)Read(XElement.Load(reader));
            foreach (var content in root.Descendents().OfType<LayoutContent>().ToList())
            {
                var args = new LayoutSerializationCallbackEventArgs(content);
                LayoutSerializationCallback?.Invoke(this, args);
                content.Content = args.Content;
                if (content.Content == null)
                    ((LayoutPane)content.Parent).Children.Remove(content);
            }
            manager.Layout = root;
        }

        static XElement Write(LayoutElement element)
        {
            var xml = new XElement(element.GetType().Name, element.Items.Select(Write));
            if (element is LayoutPanel || element is LayoutPane)
                xml.SetAttributeValue("Size", element.Size);
            var panel = element as LayoutPanel;
            if (panel != null)
                xml.SetAttributeValue("Orientation", panel.Orientation);
            var content = element as LayoutContent;
            if (content != null)
            {
                xml.SetAttributeValue("ContentId", content.ContentId);
                xml.SetAttributeValue("Title", content.Title);
            }
            if ((element as LayoutAnchorable)?.IsHidden == true)
                xml.SetAttributeValue("IsHidden", true);
            return xml;
        }

        static LayoutElement Read(XElement xml)
        {
            var children = xml.Elements().Select(Read).ToList();
            LayoutElement element;
            switch (xml.Name.LocalName)
            {
                case "LayoutRoot":
                    return new LayoutRoot((LayoutPanel)children.Single());
                case "LayoutPanel":
                    element = new LayoutPanel((Orientation)Enum.Parse(typeof(Orientation), (string)xml.Attribute("Orientation")), children);
                    break;
                case "LayoutDocumentPane":
                    element = new LayoutDocumentPane();
                    break;
                case "LayoutAnchorablePane":
                    element = new LayoutAnchorablePane();
                    break;
                case "LayoutDocument":
                    element = new LayoutDocument();
                    break;
                case "LayoutAnchorable":
                    element = new LayoutAnchorable { IsHidden = (bool?)xml.Attribute("IsHidden") ?? false };
                    break;
                default:
                    throw new FormatException("Unknown layout element " + xml.Name);
            }
            element.Size = (double?)xml.Attribute("Size") ?? 1;
            var pane = element as LayoutPane;
            if (pane != null)
                children.ForEach(child => pane.Children.Add((LayoutContent)child));
            var content = element as LayoutContent;
            if (content != null)
            {
                content.ContentId = (string)xml.Attribute("ContentId");
                content.Title = (string)xml.Attribute("Title");
            }
            return element;
        }
    }

    public class LayoutSerializationCallbackEventArgs : EventArgs
    {
        internal LayoutSerializationCallbackEventArgs(LayoutContent model)
        {
            Model = model;
        }

        public LayoutContent Model { get; }

        public object Content { get; set; }
    }
}
