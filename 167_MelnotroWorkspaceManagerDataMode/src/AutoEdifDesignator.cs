/*
 * Wraps one complex string and exports it as a Designator node whose only possible child is that
 * string.
 */
using static Melnotro.WorkspaceManager.DataModel.EdifTypes;

namespace Melnotro.WorkspaceManager.DataModel
{
class AutoEdifDesignator : EDIFObject
{
    public AutoEdifComplexString FComplexString { get; set; }

    public AutoEdifDesignator(EDIFAutoParser parser)
        : base(parser)
    {
    }

    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
            forcedCaption = "Designator";

        Rt_TreeListAdapter.ITreeNode newNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        // The string's own export adds its token leaf and display under a ComplexString node, so
        // the designator's token sits two levels below the Designator node.
        FComplexString?.Export_ToTreeView(treeView, newNode, "ComplexString");
        return newNode;
    }
}// class AutoEdifDesignator
}
