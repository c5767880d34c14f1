using System;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using System.Collections.Generic;
using System.Linq;

namespace SDKImporter.LTSpice
{
    /// <summary>
    /// Helpers for searching only the top-level nodes of a tree list.
    /// </summary>
    internal static class TreeListHelper
    {
        /** find a tree node whose attached string matched with the passed string*/
        public static TreeListNode FindNode(this TreeList treeList, TreeListColumn column, string str)
        {
            // Only root nodes are searched, not children; a node with a null cell value is skipped.
            foreach (TreeListNode node in treeList.Nodes)
            {
                object value = node.GetValue(column);
                if (value != null && StrUtils.SameText(value.ToString(), str))
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds all nodes, based on the criteria specified in the predicate delegate
        /// that meet the criteria implemented in the predicate method
        /// </summary>
        /// <param name="treeList">The parent TreeList control</param>
        /// <param name="predicate">From MSDN
        /// "A predicate is simply a delegate that returns a boolean value,
        /// that takes the element you operate on as a parameter, while evaluating
        /// to true whenever the element passes the condition specified."
        /// </param>
        /// <returns>The top-level nodes for which the predicate returned true;
        /// an empty sequence if no node meets the criteria.</returns>
        public static IEnumerable<TreeListNode> FindNodes(
            this TreeList treeList,
            Func<TreeListNode, bool> predicate
        )
        {
            // Evaluated lazily, so the predicate runs when the result is enumerated, against the
            // nodes present then.
            return treeList.Nodes.Where(predicate);
        }
    }
}
