// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System.Windows.Controls;

namespace DevExpress.Xpf.Themes.Melnotro.Classes {
    /// <summary>The scroll viewer of a themed grid's rows.</summary>
    public class GridScrollViewer : ScrollViewer {
    }
}
