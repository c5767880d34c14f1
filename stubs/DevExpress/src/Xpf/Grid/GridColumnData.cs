// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System.Windows;

namespace DevExpress.Xpf.Grid {
    /// <summary>What a cell or header template is bound to: the column it shows and the cell's value.</summary>
    public class GridColumnData : DependencyObject {
        public ColumnBase Column { get; set; }
        public object Value { get; set; }
    }
}
