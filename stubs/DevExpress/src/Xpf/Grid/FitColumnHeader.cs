// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System.Windows.Controls;

namespace DevExpress.Xpf.Grid {
    /// <summary>The header filling the room right of the last column; its DataContext is the headers' data.</summary>
    public class FitColumnHeader : Control {
    }
}
