/*
 * Models a Boolean entry made of lists of boolean values, boolean displays and nested Boolean
 * entries, and exports it to a tree view as one node with a group for each list.
 */
using Rt_TreeListAdapter;
using System;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifBoolean : EDIFObject
{
    public List<AutoEdifBooleanValue> List_BooleanValues { get; set; }              // FBooleanValues

    public List<AutoEdifBooleanDisplay> List_BooleanDisplays { get; set; }            // FBooleanDisplays

    public List<AutoEdifBoolean> List_Booleans { get; set; }                         // FBooleans


    public AutoEdifBoolean(EDIFAutoParser parser)
        : base(parser)
    {
        List_BooleanValues = new List<AutoEdifBooleanValue>();
        List_BooleanDisplays = new List<AutoEdifBooleanDisplay>();
        // List_Booleans holds this same type, so exporting recurses into nested entries. The depth
        // follows whatever nesting was built, and an object added to its own list would recurse
        // without end.
        List_Booleans = new List<AutoEdifBoolean>();
    }

    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
        {
            forcedCaption = "Boolean";
        }

        var treeNodeBoolean = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
        Export_ListToTreeView(List_BooleanValues, treeView, treeNodeBoolean, this.ImageIndex(), "BooleanValues");
        Export_ListToTreeView(List_BooleanDisplays, treeView, treeNodeBoolean, this.ImageIndex(), "BooleanDisplays");
        Export_ListToTreeView(List_Booleans, treeView, treeNodeBoolean, this.ImageIndex(), "Booleans");
        return treeNodeBoolean;
    }

}
