/*
 * Models an ArraySite entry wrapping an optional socket, and exports it to a tree view as one node
 * with a Socket child branch added under it only when the socket is set.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifArraySite : EDIFObject
{
    public AutoEdifSocket FSocket { get; set; }                               // FSocket


    public AutoEdifArraySite(EDIFAutoParser parser)
        : base(parser)
    {
    }

    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
        {
            forcedCaption = "ArraySite";
        }

        var treeNodeSiteArray = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
        FSocket?.Export_ToTreeView(treeView, treeNodeSiteArray, "Socket");
        return treeNodeSiteArray;
    }

}
