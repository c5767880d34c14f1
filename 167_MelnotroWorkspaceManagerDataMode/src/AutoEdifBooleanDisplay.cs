/*
 * Pairs an optional boolean value with a list of displays, and exports both to a tree view under
 * one BooleanDisplay node.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifBooleanDisplay : EDIFObject
{
    public AutoEdifBooleanValue FBooleanValue { get; set; }                   // FBooleanValue

    public List<AutoEdifDisplay> List_Displays { get; set; }                        // FDisplays


    public AutoEdifBooleanDisplay(EDIFAutoParser parser)
        : base(parser)
    {
        List_Displays = new List<AutoEdifDisplay>();
    }

    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
        {
            forcedCaption = "BooleanDisplay";
        }

        var treeNodeBooleanDisplay = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
        // The value goes through AutoEdifBooleanValue, so the BooleanValue branch can itself carry
        // False and True children for whichever of its parts are set.
        FBooleanValue?.Export_ToTreeView(treeView, treeNodeBooleanDisplay, "BooleanValue");
        Export_ListToTreeView(List_Displays, treeView, treeNodeBooleanDisplay, this.ImageIndex(), "Displays");
        return treeNodeBooleanDisplay;
    }

}
