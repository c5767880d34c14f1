/*
 * Models a named array whose values are a list of integer array entries, and exports it to a tree
 * view as a node holding the name branch and a Values group.
 */
using Rt_TreeListAdapter;
using System;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifArray : EDIFObject
{
    public AutoEdifNameDef FArrayName { get; set; }                           // FArrayName

    public List<AutoEdifIntegerArrayEntry> List_Values { get; set; }                // FValues


    public AutoEdifArray(EDIFAutoParser parser)
        : base(parser)
    {
        // Starting with an empty list keeps the Values export call from receiving null on a new
        // object.
        List_Values = new List<AutoEdifIntegerArrayEntry>();
    }

    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
        {
            forcedCaption = "Array";
        }

        var treeNodeArray = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
        FArrayName?.Export_ToTreeView(treeView, treeNodeArray, "ArrayName");
        Export_ListToTreeView(List_Values, treeView, treeNodeArray, this.ImageIndex(), "Values");
        return treeNodeArray;
    }

}
