// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using DevExpress.Xpf.Grid;

namespace DevExpress.Xpf.Grid.TreeList {
    /// <summary>What lies under an element of a tree list view: the row and the column, if any.</summary>
    public class TreeListViewHitInfo {
        public TreeListViewHitInfo(TreeListViewHitTest hitTest, int rowHandle, ColumnBase column) {
            HitTest = hitTest;
            RowHandle = rowHandle;
            Column = column;
        }
        public TreeListViewHitTest HitTest { get; }
        public int RowHandle { get; }
        public ColumnBase Column { get; }
        public bool InColumnHeader { get { return HitTest == TreeListViewHitTest.Column; } }
    }
}
