/*
 * Holds an AutoEdifMiNoMaxValue and its display settings, and exports them as a Delay node with up
 * to two children.
 */
using static Melnotro.WorkspaceManager.DataModel.EdifTypes;

namespace Melnotro.WorkspaceManager.DataModel
{
class AutoEdifDelay : EDIFObject
{
    public AutoEdifMiNoMaxValue FMiNoMaxValue { get; set; }
    public AutoEdifMiNoMaxDisplay FMiNoMaxDisplay { get; set; }

    public AutoEdifDelay(EDIFAutoParser parser)
        : base(parser)
    {
    }

    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
            forcedCaption = "Delay";

        Rt_TreeListAdapter.ITreeNode newNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        // The value is added before its display, and each is skipped when null; the Delay node
        // itself is added regardless.
        FMiNoMaxValue?.Export_ToTreeView(treeView, newNode, "MiNoMaxValue");
        FMiNoMaxDisplay?.Export_ToTreeView(treeView, newNode, "MiNoMaxDisplay");
        return newNode;
    }
}// class AutoEdifDelay
}
