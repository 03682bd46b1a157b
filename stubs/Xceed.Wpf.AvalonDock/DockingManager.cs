// Stand-in for the AvalonDock docking package (not served by any registry here): the docking
// manager of the terminal's main window. It shows its layout as nested grids with splitters and
// one tab control per pane, all inside its own visual tree, so commands raised in a view bubble
// through it. No floating windows and no drag docking.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/avalondock", "Xceed.Wpf.AvalonDock")]

namespace Xceed.Wpf.AvalonDock
{
    public class DockingManager : ContentControl
    {
        /// <summary>The borders that hold the contents in the current build, emptied before the next.</summary>
        readonly List<Border> frames = new List<Border>();
        LayoutRoot layout;

        public DockingManager()
        {
            Focusable = false;
            // A click or the keyboard focus inside a tab makes its content the active one.
            AddHandler(PreviewMouseDownEvent, new MouseButtonEventHandler((s, e) => ActivateFrom(e.OriginalSource as DependencyObject)), true);
            AddHandler(Keyboard.PreviewGotKeyboardFocusEvent, new KeyboardFocusChangedEventHandler((s, e) => ActivateFrom(e.NewFocus as DependencyObject)), true);
            Layout = new LayoutRoot(new LayoutPanel(Orientation.Horizontal, new[] { new LayoutDocumentPane() }));
        }

        /// <summary>Starts with one empty document pane; the layout serializer replaces it.</summary>
        public LayoutRoot Layout
        {
            get { return layout; }
            internal set
            {
                if (layout != null)
                {
                    Activate(null);
                    layout.Manager = null;
                }
                layout = value;
                layout.Manager = this;
                Rebuild();
            }
        }

        /// <summary>The content of the tab that was last clicked, focused or activated.</summary>
        public object ActiveContent
        {
            get { return Active?.Content; }
        }

        internal LayoutContent Active { get; private set; }

        internal void Activate(LayoutContent content)
        {
            if (content == Active)
                return;
            Active = content;
            var document = content as LayoutDocument;
            if (document != null)
                layout.LastFocusedDocument = document;
            if (content?.Parent is LayoutPane)
            {
                ((LayoutPane)content.Parent).Selected = content;
                if (content.Tab != null)
                    content.Tab.IsSelected = true;
            }
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>Called when a content leaves the layout or is hidden.</summary>
        internal void Forget(LayoutContent content)
        {
            if (Active == content)
                Activate(null);
            if (layout.LastFocusedDocument == content)
                layout.LastFocusedDocument = null;
        }

        void ActivateFrom(DependencyObject source)
        {
            for (var element = source; element != null && element != this;
                 element = element is Visual ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element))
            {
                var content = (element as FrameworkElement)?.Tag as LayoutContent;
                if (content != null)
                {
                    Activate(content);
                    return;
                }
            }
        }

        /// <summary>Shows the layout anew. The contents are first taken out of the previous build.</summary>
        internal void Rebuild()
        {
            frames.ForEach(frame => frame.Child = null);
            frames.Clear();
            Content = Build(layout.RootPanel);
        }

        FrameworkElement Build(LayoutElement element)
        {
            var pane = element as LayoutPane;
            if (pane != null)
                return BuildPane(pane);
            var parts = element.Items.Select(child => new { child, view = Build(child) }).Where(part => part.view != null).ToList();
            if (parts.Count <= 1)
                return parts.FirstOrDefault()?.view;
            bool across = ((LayoutPanel)element).Orientation == Orientation.Horizontal;
            var grid = new Grid();
            foreach (var part in parts)
            {
                if (grid.Children.Count > 0)
                {
                    var splitter = new GridSplitter
                    {
                        ResizeDirection = across ? GridResizeDirection.Columns : GridResizeDirection.Rows,
                        ResizeBehavior = GridResizeBehavior.PreviousAndNext,
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        VerticalAlignment = VerticalAlignment.Stretch,
                        Width = across ? 4 : double.NaN,
                        Height = across ? double.NaN : 4
                    };
                    // The sizes the user drags to are kept in the layout, so they are saved with it.
                    splitter.DragCompleted += (s, e) =>
                    {
                        for (int i = 0; i < parts.Count; i++)
                            parts[i].child.Size = across ? grid.ColumnDefinitions[2 * i].ActualWidth : grid.RowDefinitions[2 * i].ActualHeight;
                    };
                    Add(grid, splitter, across, GridLength.Auto);
                }
                Add(grid, part.view, across, new GridLength(part.child.Size, GridUnitType.Star));
            }
            return grid;
        }

        static void Add(Grid grid, UIElement child, bool across, GridLength length)
        {
            if (across)
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = length });
            else
                grid.RowDefinitions.Add(new RowDefinition { Height = length });
            Grid.SetColumn(child, across ? grid.Children.Count : 0);
            Grid.SetRow(child, across ? 0 : grid.Children.Count);
            grid.Children.Add(child);
        }

        /// <summary>A pane of anchorables that are all hidden takes no room; a document pane always shows.</summary>
        TabControl BuildPane(LayoutPane pane)
        {
            var shown = pane.Children.Where(content => !(content as LayoutAnchorable)?.IsHidden ?? true).ToList();
            if (shown.Count == 0 && !(pane is LayoutDocumentPane))
                return null;
            var tabs = new TabControl();
            shown.ForEach(content => tabs.Items.Add(BuildTab(content)));
            var selected = shown.Contains(pane.Selected) ? pane.Selected : shown.FirstOrDefault();
            tabs.SelectedItem = selected?.Tab;
            tabs.SelectionChanged += (s, e) =>
            {
                if (e.OriginalSource == tabs && tabs.SelectedItem != null)
                    pane.Selected = (LayoutContent)((TabItem)tabs.SelectedItem).Tag;
            };
            return tabs;
        }

        /// <summary>Documents get a close button on their tab and a LayoutDocumentControl around their content.</summary>
        TabItem BuildTab(LayoutContent content)
        {
            var title = new TextBlock();
            title.SetBinding(TextBlock.TextProperty, new Binding(nameof(LayoutContent.Title)) { Source = content });
            var header = new StackPanel { Orientation = Orientation.Horizontal, Children = { title } };
            var hosted = content.Content as UIElement;
            var document = content as LayoutDocument;
            if (document != null)
            {
                var close = new Button { Content = "\u00D7", Padding = new Thickness(3, 0, 3, 0), Margin = new Thickness(4, 0, 0, 0), Focusable = false };
                close.Click += (s, e) => content.Close();
                header.Children.Add(close);
                hosted = document.Control ?? (document.Control = new LayoutDocumentControl(document));
            }
            var frame = new Border { Child = hosted, Tag = content };
            frames.Add(frame);
            return content.Tab = new TabItem { Header = header, Content = frame, Tag = content };
        }
    }
}
