/*
 * Adds a captioned node with data and an image to a tree list. The node is a child of aParentNode,
 * or a top-level node of aTree when aParentNode is null; aTree is used only in that case.
 */
using System;

using AT = Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.Core
{
    public static class TreeListUtils
    {
        public static AT.ITreeNode AddTreeNode(
            AT.ITree aTree,
            AT.ITreeNode aParentNode,
            String aCaption,
            int aImageIndex,
            Object aData)
        {
            AT.ITreeNode node;

            if (aParentNode != null)
            {
                node = aParentNode.AddChild();
            }
            else
            {
                node = aTree.Add();
            }

            node.SetString((int)AT.TreeColumnIndex.tcI_Name, aCaption);
            node.SetData(aData);
            node.SetImageIndex(aImageIndex);

            return node;
        }
    }
}
