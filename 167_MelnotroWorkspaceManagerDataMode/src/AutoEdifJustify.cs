/*
 * Stores a justification kind and exports it as a node with one text leaf.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using System;

/// <summary>
/// TAutoEdifJustify
/// </summary>
internal class AutoEdifJustify : EDIFObject
{
    public EdifTypes.TAutoEdifJustifyKind FKind { get; set; }

    public AutoEdifJustify(EDIFAutoParser parser)
        : base(parser)
    {
    }
    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (String.IsNullOrEmpty(forcedCaption))
            forcedCaption = "Justify";
        var result = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        // The enum is cast to int to index CJustifyKindStrings, so the table order must match the
        // enum, and an out-of-range value throws.
        AddTreeNode(treeView, result, "Kind-" + EdifTypes.CJustifyKindStrings[(int)(this.FKind)], (0), this);
        return result;
    }
}
