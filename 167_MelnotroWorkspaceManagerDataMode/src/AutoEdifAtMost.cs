/*
 * Wraps one scaled integer in an AtMost entry and exports it to a tree view. AutoEdifBetween
 * passes the caption AtMost, which equals the default used when the caption is null or empty.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifAtMost : EDIFObject
{
    public AutoEdifScaledInteger FScaledInteger { get; set; }                 // [1..1]


    public AutoEdifAtMost(EDIFAutoParser parser)
        : base(parser)
    {
    }

    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
        {
            forcedCaption = "AtMost";
        }

        var treeNodeAtMost = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
        FScaledInteger?.Export_ToTreeView(treeView, treeNodeAtMost, "ScaledInteger");
        return treeNodeAtMost;
    }


}
