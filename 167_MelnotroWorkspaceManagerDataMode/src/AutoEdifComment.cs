/*
 * Stores a comment as a list of string entries and exports it as a node whose Text group holds
 * those entries.
 */
using System.Collections.Generic;
using static Melnotro.WorkspaceManager.DataModel.EdifTypes;

namespace Melnotro.WorkspaceManager.DataModel
{
class AutoEdifComment : EDIFObject
{
    public List<AutoEdifStringArrayEntry> List_Text { get; set; }

    public AutoEdifComment(EDIFAutoParser parser)
        : base(parser)
    {
        // Created empty here so the export can pass it on directly; a comment with no text still
        // has a list unless the setter replaces it.
        List_Text = new List<AutoEdifStringArrayEntry>();
    }

    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
            forcedCaption = "Comment";

        Rt_TreeListAdapter.ITreeNode newNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        Export_ListToTreeView<AutoEdifStringArrayEntry>(List_Text, treeView, newNode, ImageIndex(), "Text");
        return newNode;
    }
}// class AutoEdifComment
}
