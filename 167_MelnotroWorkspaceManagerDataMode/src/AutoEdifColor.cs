/*
 * Keeps the three channel values of a color as scaled integers and exports them as a Color node
 * with RedValue, GreenValue and BlueValue children.
 */
using static Melnotro.WorkspaceManager.DataModel.EdifTypes;

namespace Melnotro.WorkspaceManager.DataModel
{
class AutoEdifColor : EDIFObject
{
    public AutoEdifScaledInteger FRedValue { get; set; }
    public AutoEdifScaledInteger FGreenValue { get; set; }
    public AutoEdifScaledInteger FBlueValue { get; set; }

    public AutoEdifColor(EDIFAutoParser parser)
        : base(parser)
    {
    }

    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        // An empty or null caption falls back to "Color", so a parent can either supply its own
        // label or let the type name stand.
        if (string.IsNullOrEmpty(forcedCaption))
            forcedCaption = "Color";

        Rt_TreeListAdapter.ITreeNode newNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        // Each channel is optional, and a channel left null is skipped instead of being shown as
        // an empty node.
        FRedValue?.Export_ToTreeView(treeView, newNode, "RedValue");
        FGreenValue?.Export_ToTreeView(treeView, newNode, "GreenValue");
        FBlueValue?.Export_ToTreeView(treeView, newNode, "BlueValue");
        return newNode;
    }
}// class AutoEdifColor
}
