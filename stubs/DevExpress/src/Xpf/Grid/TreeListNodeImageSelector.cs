// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System.Windows.Media;

namespace DevExpress.Xpf.Grid {
    /// <summary>The data behind a shown tree list row: its node besides its handle and item.</summary>
    public class TreeListRowData : RowData {
        public TreeListRowData(TreeListNode node) : base(node.RowHandle, node.Content) {
            Node = node;
        }
        public TreeListNode Node { get; }
        /// <summary>The node's depth (0 for a root node).</summary>
        public int Level => Node.Level;
    }

    /// <summary>Picks the image a tree list shows in front of a node.</summary>
    public abstract class TreeListNodeImageSelector {
        public abstract ImageSource Select(TreeListRowData rowData);
    }
}
