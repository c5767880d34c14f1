/*
 * Describes a curve as separate lists of arcs and points, and exports it as a Curve node with an
 * Arcs group followed by a Pts group.
 */
using System.Collections.Generic;
using static Melnotro.WorkspaceManager.DataModel.EdifTypes;

namespace Melnotro.WorkspaceManager.DataModel
{
class AutoEdifCurve : EDIFObject
{
    public List<AutoEdifArc> List_Arcs { get; set; }
    public List<AutoEdifPt> List_Pts { get; set; }

    public AutoEdifCurve(EDIFAutoParser parser)
        : base(parser)
    {
        // Arcs and points live in separate lists, so the export shows every arc before any point;
        // no relative order between an arc and a point is kept here.
        List_Arcs = new List<AutoEdifArc>();
        List_Pts = new List<AutoEdifPt>();
    }

    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
            forcedCaption = "Curve";

        Rt_TreeListAdapter.ITreeNode newNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        Export_ListToTreeView<AutoEdifArc>(List_Arcs, treeView, newNode, ImageIndex(), "Arcs");
        Export_ListToTreeView<AutoEdifPt>(List_Pts, treeView, newNode, ImageIndex(), "Pts");
        return newNode;
    }
}// class AutoEdifCurve
}
