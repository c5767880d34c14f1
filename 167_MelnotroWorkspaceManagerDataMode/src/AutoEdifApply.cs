/*
 * Models an Apply entry with an optional cycle plus lists of logic inputs, logic outputs, comments
 * and user data. It exports the entry to a tree view as one node, with the cycle beneath it when
 * set, followed by the four lists through Export_ListToTreeView.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifApply : EDIFObject
{
    public AutoEdifCycle FCycle { get; set; }                         // [0..1]

    public List<AutoEdifLogicInput> List_LogicInputs { get; set; }

    public List<AutoEdifLogicOutput> List_LogicOutputs { get; set; }

    public List<AutoEdifComment> List_Comments { get; set; }

    public List<AutoEdifUserData> List_UserDataItems { get; set; }


    public AutoEdifApply(EDIFAutoParser parser)
        : base(parser)
    {
        // The four lists are created empty, so a newly constructed object never hands null to the
        // list export; callers only need to add items.
        List_LogicInputs = new List<AutoEdifLogicInput>();
        List_LogicOutputs = new List<AutoEdifLogicOutput>();
        List_Comments = new List<AutoEdifComment>();
        List_UserDataItems = new List<AutoEdifUserData>();
    }

    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
        {
            forcedCaption = "Apply";
        }

        var treeNodeApply = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
        // A null cycle is skipped, which leaves only the list groups under the node.
        FCycle?.Export_ToTreeView(treeView, treeNodeApply, "Cycle");
        Export_ListToTreeView(List_LogicInputs, treeView, treeNodeApply, this.ImageIndex(), "LogicInputs");
        Export_ListToTreeView(List_LogicOutputs, treeView, treeNodeApply, this.ImageIndex(), "LogicOutputs");
        Export_ListToTreeView(List_Comments, treeView, treeNodeApply, this.ImageIndex(), "Comments");
        Export_ListToTreeView(List_UserDataItems, treeView, treeNodeApply, this.ImageIndex(), "UserDataItems");
        return treeNodeApply;
    }

}
