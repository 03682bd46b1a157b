// Stand-in for the AvalonDock docking package (not served by any registry here): the control that
// holds a document's content inside its tab, so the content finds its document as a visual ancestor.
using System.Windows.Controls;
using Xceed.Wpf.AvalonDock.Layout;

namespace Xceed.Wpf.AvalonDock.Controls
{
    public class LayoutDocumentControl : ContentControl
    {
        internal LayoutDocumentControl(LayoutContent model)
        {
            Model = model;
            Content = model.Content;
        }

        public LayoutContent Model { get; }
    }
}
