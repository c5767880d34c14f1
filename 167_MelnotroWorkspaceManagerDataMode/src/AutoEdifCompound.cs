/*
 * Holds a compound as a list of name references and exports it as a Compound node with a
 * LogicNames group beneath it.
 */
using System.Collections.Generic;
using static Melnotro.WorkspaceManager.DataModel.EdifTypes;

namespace Melnotro.WorkspaceManager.DataModel
{
class AutoEdifCompound : EDIFObject
{
    public List<AutoEdifNameRef> List_LogicNames { get; set; }

    public AutoEdifCompound(EDIFAutoParser parser)
        : base(parser)
    {
        // Empty at construction, so the export has a list to pass even when no names were read;
        // the group is requested regardless of the count.
        List_LogicNames = new List<AutoEdifNameRef>();
    }

    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
            forcedCaption = "Compound";

        Rt_TreeListAdapter.ITreeNode newNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        Export_ListToTreeView<AutoEdifNameRef>(List_LogicNames, treeView, newNode, ImageIndex(), "LogicNames");
        return newNode;
    }
}// class AutoEdifCompound
}
