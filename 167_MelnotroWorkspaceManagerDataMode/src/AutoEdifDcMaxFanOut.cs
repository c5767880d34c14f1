/*
 * Carries a scaled integer with an optional number display, and mirrors them as ScaledInteger and
 * NumberDisplay children of a DcMaxFanOut node.
 */
using static Melnotro.WorkspaceManager.DataModel.EdifTypes;

namespace Melnotro.WorkspaceManager.DataModel
{
class AutoEdifDcMaxFanOut : EDIFObject
{
    public AutoEdifScaledInteger FScaledInteger { get; set; }
    public AutoEdifNumberDisplay FNumberDisplay { get; set; }

    public AutoEdifDcMaxFanOut(EDIFAutoParser parser)
        : base(parser)
    {
    }

    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
            forcedCaption = "DcMaxFanOut";

        // The DcMaxFanOut node is added and returned even when both children are null and so are
        // skipped.
        Rt_TreeListAdapter.ITreeNode newNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        FScaledInteger?.Export_ToTreeView(treeView, newNode, "ScaledInteger");
        FNumberDisplay?.Export_ToTreeView(treeView, newNode, "NumberDisplay");
        return newNode;
    }
}// class AutoEdifDcMaxFanOut
}
