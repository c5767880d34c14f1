// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
namespace DevExpress.Xpf.Grid.TreeList {
    /// <summary>What lies under a point of a tree list view.</summary>
    public enum TreeListViewHitTest {
        None,
        Row,
        Cell,
        Column,
        RowIndicator,
        EmptySpace,
        HorzScrollAreaEmptySpace,
    }
}
