// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System.Windows.Controls;

namespace DevExpress.Xpf.Grid {
    /// <summary>The items shown in a grid view's additional row area, above its data rows.</summary>
    public class AdditionalRowItemsControl : ItemsControl {
    }
}
