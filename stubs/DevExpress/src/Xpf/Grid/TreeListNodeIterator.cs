// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System.Collections.Generic;

namespace DevExpress.Xpf.Grid {
    /// <summary>Walks tree list nodes depth first: each node, then its children; with visibleOnly only the children of expanded nodes.</summary>
    public class TreeListNodeIterator {
        private readonly IEnumerator<TreeListNode> nodes;

        public TreeListNodeIterator(IEnumerable<TreeListNode> nodes, bool visibleOnly) {
            this.nodes = Walk(nodes, visibleOnly).GetEnumerator();
        }

        public TreeListNode Current => nodes.Current;

        public bool MoveNext() => nodes.MoveNext();

        private static IEnumerable<TreeListNode> Walk(IEnumerable<TreeListNode> nodes, bool visibleOnly) {
            foreach (var node in nodes) {
                yield return node;
                if (visibleOnly && !node.IsExpanded) continue;
                foreach (var child in Walk(node.Nodes, visibleOnly)) yield return child;
            }
        }
    }
}
