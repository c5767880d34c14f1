using System;
using System.Collections.Generic;
using System.Linq;

using DevExpress.XtraTreeList.Nodes;

namespace SDKImporter.KiCad;

internal static class TreeListHelper
{
    // Slow searching! More effective need to use FindNodeByFieldValue method.
    public static TreeListNode? FindNode(this DevExpress.XtraTreeList.TreeList treeList, DevExpress.XtraTreeList.Columns.TreeListColumn column, string str)
    {
        // Only the top-level nodes are scanned, so a match nested under a parent node is never
        // found.
        foreach (TreeListNode node in treeList.Nodes)
        {
            // Compares the text of the cell value; a node whose value is null in this column
            // is skipped.
            var value = node.GetValue(column);
            if (value != null && StrUtils.SameText(value.ToString(), str))
                return node;
        }
        // Null means no top-level node matched, not that the tree is empty.
        return null;
    }

    public static IEnumerable<TreeListNode> FindNodes(this DevExpress.XtraTreeList.TreeList treeList, Func<TreeListNode, bool> predicate)
    {
        // Evaluated lazily over top-level nodes only, so the predicate runs as the caller
        // enumerates.
        return treeList.Nodes.Where(predicate);
    }
}
