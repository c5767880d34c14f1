/*
 * Holds one AutoEdifMiNoMaxValue and exports it as a CurrentMap node, with that value as its only
 * possible child.
 */
using static Melnotro.WorkspaceManager.DataModel.EdifTypes;

namespace Melnotro.WorkspaceManager.DataModel
{
class AutoEdifCurrentMap : EDIFObject
{
    public AutoEdifMiNoMaxValue FMiNoMaxValue { get; set; }

    public AutoEdifCurrentMap(EDIFAutoParser parser)
        : base(parser)
    {
    }

    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
            forcedCaption = "CurrentMap";

        Rt_TreeListAdapter.ITreeNode newNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        // When the value was never set, the CurrentMap node is still added, but with no children.
        FMiNoMaxValue?.Export_ToTreeView(treeView, newNode, "MiNoMaxValue");
        return newNode;
    }
}// class AutoEdifCurrentMap
}
