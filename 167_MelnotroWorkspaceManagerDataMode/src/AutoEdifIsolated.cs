/*
 * Represents an element with no content: its tree export is a single node with no children,
 * captioned Isolated unless the caller supplies a caption.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using System;

/// <summary>
/// TAutoEdifIsolated
/// </summary>
internal class AutoEdifIsolated : EDIFObject
{
    public AutoEdifIsolated(EDIFAutoParser parser)
        : base(parser)
    {
    }
    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (String.IsNullOrEmpty(forcedCaption))
            forcedCaption = "Isolated";
        return AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
    }
}
