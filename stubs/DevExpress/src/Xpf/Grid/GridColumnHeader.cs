// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System.Windows.Controls;

namespace DevExpress.Xpf.Grid {
    /// <summary>The element a column's header is shown in; its DataContext is the column.</summary>
    public class GridColumnHeader : Control {
    }
}
