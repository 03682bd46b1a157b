// Stand-in for the AvalonDock docking package (not served by any registry here): the layout model
// that the terminal walks, fills and toggles. A root holds nested panels of panes; a pane holds
// contents (documents or anchorables) shown as tabs. Hidden anchorables stay in their pane, so they
// are still enumerated and Show puts them back where they were.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using Xceed.Wpf.AvalonDock.Controls;

namespace Xceed.Wpf.AvalonDock.Layout
{
    public abstract class LayoutElement
    {
        public LayoutElement Parent { get; internal set; }

        /// <summary>Share of the parent panel's room, as a star weight.</summary>
        internal double Size = 1;

        internal virtual IEnumerable<LayoutElement> Items
        {
            get { return Enumerable.Empty<LayoutElement>(); }
        }

        internal LayoutRoot Root
        {
            get { return this as LayoutRoot ?? Parent?.Root; }
        }
    }

    public class LayoutRoot : LayoutElement
    {
        internal LayoutRoot(LayoutPanel rootPanel)
        {
            RootPanel = rootPanel;
            rootPanel.Parent = this;
        }

        internal LayoutPanel RootPanel { get; }

        internal DockingManager Manager;

        public LayoutDocument LastFocusedDocument { get; internal set; }

        internal override IEnumerable<LayoutElement> Items
        {
            get { return new[] { RootPanel }; }
        }

        /// <summary>Every element below the root, depth first, hidden anchorables included.</summary>
        public IEnumerable<LayoutElement> Descendents()
        {
            return Below(this);
        }

        static IEnumerable<LayoutElement> Below(LayoutElement element)
        {
            return element.Items.SelectMany(child => new[] { child }.Concat(Below(child)));
        }
    }

    /// <summary>Lays its children out side by side (Horizontal) or one above the other.</summary>
    internal class LayoutPanel : LayoutElement
    {
        readonly List<LayoutElement> children;

        internal LayoutPanel(Orientation orientation, IEnumerable<LayoutElement> children)
        {
            Orientation = orientation;
            this.children = children.ToList();
            this.children.ForEach(child => child.Parent = this);
        }

        internal Orientation Orientation { get; }

        internal override IEnumerable<LayoutElement> Items
        {
            get { return children; }
        }
    }

    /// <summary>A tab group. Adding or removing a child shows at once.</summary>
    public abstract class LayoutPane : LayoutElement
    {
        internal LayoutPane()
        {
            Children.CollectionChanged += (s, e) =>
            {
                foreach (LayoutContent content in e.OldItems ?? new LayoutContent[0])
                {
                    if (content.Parent == this)
                        content.Parent = null;
                    Root?.Manager?.Forget(content);
                }
                foreach (LayoutContent content in e.NewItems ?? new LayoutContent[0])
                    content.Parent = this;
                Root?.Manager?.Rebuild();
            };
        }

        public ObservableCollection<LayoutContent> Children { get; } = new ObservableCollection<LayoutContent>();

        /// <summary>The child whose tab is selected.</summary>
        internal LayoutContent Selected;

        internal override IEnumerable<LayoutElement> Items
        {
            get { return Children; }
        }
    }

    public class LayoutDocumentPane : LayoutPane
    {
    }

    internal class LayoutAnchorablePane : LayoutPane
    {
    }

    public abstract class LayoutContent : LayoutElement, INotifyPropertyChanged
    {
        string title;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Raised after the content has left its pane.</summary>
        public event EventHandler Closed;

        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Title)));
            }
        }

        public string ContentId { get; set; }

        public object Content { get; set; }

        /// <summary>True while this is the docking manager's active content; setting it selects its tab.</summary>
        public bool IsActive
        {
            get { return Root?.Manager?.Active == this; }
            set
            {
                if (value != IsActive)
                    Root?.Manager?.Activate(value ? this : null);
            }
        }

        /// <summary>The tab that shows this content in the docking manager's current build.</summary>
        internal TabItem Tab;

        public void Close()
        {
            (Parent as LayoutPane)?.Children.Remove(this);
            Closed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class LayoutDocument : LayoutContent
    {
        /// <summary>Hosts the content inside the tab, made once per document.</summary>
        internal LayoutDocumentControl Control;
    }

    public class LayoutAnchorable : LayoutContent
    {
        public bool IsHidden { get; internal set; }

        public bool IsVisible
        {
            get { return Parent != null && !IsHidden; }
        }

        public void Hide()
        {
            IsHidden = true;
            Root?.Manager?.Forget(this);
            Root?.Manager?.Rebuild();
        }

        public void Show()
        {
            IsHidden = false;
            var pane = Parent as LayoutPane;
            if (pane != null)
                pane.Selected = this;
            Root?.Manager?.Rebuild();
        }
    }
}
