/*
 * Extends TreeView with a column collection and a column-reorder flag as dependency properties, so
 * that a control template can lay items out in GridView-style columns. Its static constructor
 * points WPF at a default style keyed by the TreeListView type. TreeListViewConverter turns an
 * element into a left indentation proportional to how many TreeViewItems enclose it.
 * TreeListViewExpander is an empty ToggleButton subclass that gives the expander its own type for
 * styling.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DradaRex.Terminal.Controls
{
    public class TreeListView : TreeView
    {
        public static readonly DependencyProperty AllowsColumnReorderProperty;
        public static readonly DependencyProperty ColumnsProperty;

        static TreeListView()
        {
            AllowsColumnReorderProperty = DependencyProperty.Register("AllowsColumnReorder", typeof(Boolean), typeof(TreeListView), new UIPropertyMetadata(null));
            ColumnsProperty = DependencyProperty.Register("Columns", typeof(GridViewColumnCollection), typeof(TreeListView), new UIPropertyMetadata(null));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeListView), new FrameworkPropertyMetadata(typeof(TreeListView)));            
        }

        public TreeListView()
        {
            // Each instance gets its own collection here, since a collection given as the metadata
            // default would be shared by every TreeListView.
            this.Columns = new GridViewColumnCollection();
        }

        public GridViewColumnCollection Columns
        {
            get { return (GridViewColumnCollection)this.GetValue(ColumnsProperty); }
            set { this.SetValue(ColumnsProperty, value); }
        }

        public Boolean AllowsColumnReorder
        {
            get { return (Boolean)this.GetValue(AllowsColumnReorderProperty); }
            set { this.SetValue(AllowsColumnReorderProperty, value); }
        }
    }

    public class TreeListViewExpander : System.Windows.Controls.Primitives.ToggleButton
    {

    }

    public class TreeListViewConverter : System.Windows.Data.IValueConverter
    {
        public const Double Indentation = 10;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {            
            if (value == null)            
                return null;
                  
            // Convert from item to identation
            if (targetType == typeof(Double) && typeof(DependencyObject).IsAssignableFrom(value.GetType()))
            {
                DependencyObject parent = value as DependencyObject;
                // Starting at -1 discounts the element's own TreeViewItem. A top-level item counts
                // one and indents by 0; an item two levels down counts three and indents by 20.
                Int32 depth = -1;
                while (parent != null)
                {
                    if (typeof(TreeViewItem).IsAssignableFrom(parent.GetType()))
                    {
                        depth++;
                    }
                    // GetParent throws for elements that are not Visual or Visual3D, such as
                    // content elements.
                    parent = VisualTreeHelper.GetParent(parent);
                }
                return Indentation * depth;
            }

            // Unknown
            throw new NotSupportedException(String.Format("Cannot convert from <{0}> to <{1}> using <TreeListViewConverter>.", value.GetType(), targetType));                       
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {            
            // The conversion is one-way; any ConvertBack call throws.
            throw new NotSupportedException("This method is not supported.");
        }
    }
}
