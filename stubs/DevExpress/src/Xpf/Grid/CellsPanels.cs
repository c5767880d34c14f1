// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System.Windows.Controls;

namespace DevExpress.Xpf.Grid {
    /// <summary>The panel that lays out a row's cells by bands (a cell element's parent).</summary>
    public class BandsCellsPanel : Panel { }

    /// <summary>The control that shows a row's cells; its template holds the bands' cells panel.</summary>
    public class CellsControl : Control { }
}
