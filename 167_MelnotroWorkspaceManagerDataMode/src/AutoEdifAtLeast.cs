/*
 * Wraps one scaled integer in an AtLeast entry and exports it to a tree view as a node, labelled
 * AtLeast unless the caller supplies a caption, with the scaled integer as its child branch.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifAtLeast : EDIFObject
{
    public AutoEdifScaledInteger FScaledInteger { get; set; }                 // [1..1]


    public AutoEdifAtLeast(EDIFAutoParser parser)
        : base(parser)
    {
    }

    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
        {
            forcedCaption = "AtLeast";
        }

        var treeNodeAtLeast = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
        FScaledInteger?.Export_ToTreeView(treeView, treeNodeAtLeast, "ScaledInteger");
        return treeNodeAtLeast;
    }

}
