// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System.Windows;

namespace DevExpress.Xpf.Core {
    /// <summary>Something dragged rows, columns or bands can be dropped on.</summary>
    public interface IDropTarget {
        void Drop(UIElement source, Point pt);
        void OnDragLeave();
        void OnDragOver(UIElement source, Point pt);
    }
}
