/*
 * Wraps one figure group reference and one figure operation, and exports whichever of them is set
 * as child subtrees of a single Inverse node.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using System;

/// <summary>
/// TAutoEdifInverse
/// </summary>
internal class AutoEdifInverse : EDIFObject
{
    public AutoEdifFigureGroupRef? FFigureGroupRef { get; set; }
    public AutoEdifFigureOp? FFigureOp { get; set; }

    public AutoEdifInverse(EDIFAutoParser parser)
        : base(parser)
    {
    }
    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (String.IsNullOrEmpty(forcedCaption))
            forcedCaption = "Inverse";
        var result = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        // Both may be null; the node is still added, possibly with no children.
        this.FFigureGroupRef?.Export_ToTreeView(treeView, result, "FigureGroupRef");
        this.FFigureOp?.Export_ToTreeView(treeView, result, "FigureOp");
        return result;
    }
}
