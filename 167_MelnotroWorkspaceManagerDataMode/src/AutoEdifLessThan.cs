/*
 * Wraps one optional scaled integer and exports it, captioned ScaledInteger, as the only possible
 * child of a LessThan node.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using System;

/// <summary>
/// TAutoEdifLessThan
/// </summary>
internal class AutoEdifLessThan : EDIFObject
{
    public AutoEdifScaledInteger? FScaledInteger { get; set; }

    public AutoEdifLessThan(EDIFAutoParser parser)
        : base(parser)
    {
    }
    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (String.IsNullOrEmpty(forcedCaption))
            forcedCaption = "LessThan";
        var result = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        // When the scaled integer is null, the LessThan node is still added but has no children.
        this.FScaledInteger?.Export_ToTreeView(treeView, result, "ScaledInteger");
        return result;
    }
}
