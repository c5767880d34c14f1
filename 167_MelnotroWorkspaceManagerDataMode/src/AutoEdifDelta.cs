/*
 * Keeps a list of points and exports it as a Delta node with one PointArray group.
 */
using System.Collections.Generic;
using static Melnotro.WorkspaceManager.DataModel.EdifTypes;

namespace Melnotro.WorkspaceManager.DataModel
{
class AutoEdifDelta : EDIFObject
{
    public List<AutoEdifPt> List_PointArray { get; set; }

    public AutoEdifDelta(EDIFAutoParser parser)
        : base(parser)
    {
        // Created empty at construction, so the export can pass the list straight through even for
        // a delta with no points read.
        List_PointArray = new List<AutoEdifPt>();
    }

    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
            forcedCaption = "Delta";

        Rt_TreeListAdapter.ITreeNode newNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        Export_ListToTreeView<AutoEdifPt>(List_PointArray, treeView, newNode, ImageIndex(), "PointArray");
        return newNode;
    }
}// class AutoEdifDelta
}
