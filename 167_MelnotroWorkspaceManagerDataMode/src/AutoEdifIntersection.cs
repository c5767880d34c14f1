/*
 * Holds the operands of an intersection, both as one optional figure group reference and figure
 * operation and as lists of each. It shows them as a subtree under a node captioned Intersection
 * unless the caller gives a caption.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using System;
using System.Collections.Generic;

/// <summary>
/// TAutoEdifIntersection
/// </summary>
internal class AutoEdifIntersection : EDIFObject
{
    public AutoEdifFigureGroupRef? FFigureGroupRef { get; set; }
    public AutoEdifFigureOp? FFigureOp { get; set; }
    public List<AutoEdifFigureGroupRef> List_FigureGroupRefs { get; set; }
    public List<AutoEdifFigureOp> List_FigureOps { get; set; }

    public AutoEdifIntersection(EDIFAutoParser parser)
        : base(parser)
    {
        this.List_FigureGroupRefs = new List<AutoEdifFigureGroupRef>();
        this.List_FigureOps = new List<AutoEdifFigureOp>();
    }
    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (String.IsNullOrEmpty(forcedCaption))
            forcedCaption = "Intersection";
        var result = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        // The single fields come first and each is skipped when null; the lists follow, so list
        // entries sit below the single ones.
        this.FFigureGroupRef?.Export_ToTreeView(treeView, result, "FigureGroupRef");
        this.FFigureOp?.Export_ToTreeView(treeView, result, "FigureOp");
        Export_ListToTreeView( this.List_FigureGroupRefs, treeView, result, ImageIndex(), "FigureGroupRefs");
        Export_ListToTreeView( this.List_FigureOps, treeView, result, ImageIndex(), "FigureOps");
        return result;
    }
}
