// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System.Collections;

namespace DevExpress.Xpf.Core.DragDrop.Native {
    /// <summary>List helpers of the drag-and-drop code.</summary>
    public static class ListExtensions {
        /// <summary>Inserts the items, in their order, from the index on.</summary>
        public static void InsertMultiple(this IList list, IEnumerable items, int index) {
            foreach (var item in items)
                list.Insert(index++, item);
        }
    }
}
