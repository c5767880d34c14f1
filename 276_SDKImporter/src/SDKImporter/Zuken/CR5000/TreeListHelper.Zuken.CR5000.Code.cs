using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using PCB;
using System.CodeDom;
using System.Collections.Generic;
using System.Linq;

namespace SDKImporter.Zuken.CR5000
{
    /// <summary>
    /// Extension helpers for TreeList that look only at the top-level nodes; child nodes are never
    /// visited.
    /// </summary>
    internal static class TreeListHelper
    {
        public static TreeListNode FindNode(this TreeList treeList, DevExpress.XtraTreeList.Columns.TreeListColumn column, string str)
        {
            foreach (TreeListNode node in treeList.Nodes)
            {

                // A cell with no value in this column is skipped. The first matching
                // node wins, so duplicate texts return the earliest one.
                object value = node.GetValue(column);
                if (value != null && StrUtils.SameText(value.ToString(), str))
                {
                    return node;
                }
            }
            return null;

        }

        public static IEnumerable<TreeListNode> FindNodes(this TreeList treeList, System.Func<TreeListNode, bool> predicate)
        {
            // The query is deferred, so the predicate runs only when the result is enumerated.
            return from TreeListNode node in treeList.Nodes
                   where predicate(node)
                   select node;
        }
    }

}
