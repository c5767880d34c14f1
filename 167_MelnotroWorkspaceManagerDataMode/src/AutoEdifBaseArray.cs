/*
 * Represents a BaseArray entry with no content of its own, and exports it to a tree view as a
 * single node with no children, returning that node.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifBaseArray : EDIFObject
{
    public AutoEdifBaseArray(EDIFAutoParser parser)
        : base(parser)
    {
    }

    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
        {
            forcedCaption = "BaseArray";
        }

        return AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
    }

}
