/*
 * Holds a repeat count and a list of durations, and exports them as a Cycle node with a count leaf
 * and a Durations group.
 */
using System.Collections.Generic;
using static Melnotro.WorkspaceManager.DataModel.EdifTypes;

namespace Melnotro.WorkspaceManager.DataModel
{
class AutoEdifCycle : EDIFObject
{
    public int FCycleCount { get; set; }
    public List<AutoEdifDuration> List_Durations { get; set; }

    public AutoEdifCycle(EDIFAutoParser parser)
        : base(parser)
    {
        // Empty until filled, so a cycle with no durations still exports without a null check.
        List_Durations = new List<AutoEdifDuration>();
    }

    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
            forcedCaption = "Cycle";

        Rt_TreeListAdapter.ITreeNode newNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        // The count is shown in the leaf caption: with FCycleCount at 3 the leaf reads
        // "CycleCount-3", and the default 0 still produces a leaf.
        EDIFObject.AddTreeNode(treeView, newNode, "CycleCount-" + FCycleCount.ToString(), 0, this);
        Export_ListToTreeView<AutoEdifDuration>(List_Durations, treeView, newNode, ImageIndex(), "Durations");
        return newNode;
    }
}// class AutoEdifCycle
}
