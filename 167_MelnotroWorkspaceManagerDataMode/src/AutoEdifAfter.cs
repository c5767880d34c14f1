/*
 * Models an After entry holding an optional MiNoMax value and five lists: follows, logic assigns,
 * maintains, comments and user data. It exports the entry to a tree view. The single value exports
 * itself beneath the new node, while each list goes through Export_ListToTreeView under a group
 * caption.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifAfter : EDIFObject
{
    public AutoEdifMiNoMaxValue FMiNoMaxValue { get; set; }

    public List<AutoEdifFollow> List_Follows { get; set; }

    public List<AutoEdifLogicAssign> List_LogicAssigns { get; set; }

    public List<AutoEdifMaintain> List_Maintains { get; set; }

    public List<AutoEdifComment> List_Comments { get; set; }

    public List<AutoEdifUserData> List_UserDataItems { get; set; }


    public AutoEdifAfter(EDIFAutoParser parser)
        : base(parser)
    {
        // All five lists start empty, so the export calls below get a list rather than null,
        // unless a caller replaces one through its public setter.
        List_Follows = new List<AutoEdifFollow>();
        List_LogicAssigns = new List<AutoEdifLogicAssign>();
        List_Maintains = new List<AutoEdifMaintain>();
        List_Comments = new List<AutoEdifComment>();
        List_UserDataItems = new List<AutoEdifUserData>();
    }

    public override ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
        {
            forcedCaption = "After";
        }

        var treeNodeAfter = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
        FMiNoMaxValue?.Export_ToTreeView(treeView, treeNodeAfter, "MiNoMaxValue");
        // Every list call passes the parent's image index and a group caption. Reordering these
        // five calls changes the order in which the groups are exported.
        Export_ListToTreeView(List_Follows, treeView, treeNodeAfter, this.ImageIndex(), "Follows");
        Export_ListToTreeView(List_LogicAssigns, treeView, treeNodeAfter, this.ImageIndex(), "LogicAssigns");
        Export_ListToTreeView(List_Maintains, treeView, treeNodeAfter, this.ImageIndex(), "Maintains");
        Export_ListToTreeView(List_Comments, treeView, treeNodeAfter, this.ImageIndex(), "Comments");
        Export_ListToTreeView(List_UserDataItems, treeView, treeNodeAfter, this.ImageIndex(), "UserDataItems");
        return treeNodeAfter;
    }

}
