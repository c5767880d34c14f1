/*
 * Holds the figures that make up a connection location and exports them as a ConnectLocation node
 * with a Figures group beneath it.
 */
using System.Collections.Generic;
using static Melnotro.WorkspaceManager.DataModel.EdifTypes;

namespace Melnotro.WorkspaceManager.DataModel
{
class AutoEdifConnectLocation : EDIFObject
{
    public List<AutoEdifFigure> List_Figures { get; set; }

    public AutoEdifConnectLocation(EDIFAutoParser parser)
        : base(parser)
    {
        List_Figures = new List<AutoEdifFigure>();
    }

    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
            forcedCaption = "ConnectLocation";

        // The returned node is the one just created, so a caller can attach further children under
        // this location after the figures.
        Rt_TreeListAdapter.ITreeNode newNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        Export_ListToTreeView<AutoEdifFigure>(List_Figures, treeView, newNode, ImageIndex(), "Figures");
        return newNode;
    }
}// class AutoEdifConnectLocation
}
