/*
 * Holds one intra-figure-group spacing entry (a rule name, one figure group object, an optional
 * range or single value set, and comment and user-data lists) and mirrors it into a tree view.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using System;
using System.Collections.Generic;

/// <summary>
/// TAutoEdifIntraFigureGroupSpacing
/// </summary>
internal class AutoEdifIntraFigureGroupSpacing : EDIFObject
{
    public AutoEdifNameDef? FRuleName { get; set; }
    public AutoEdifFigureGroupObject? FFigureGroupObject { get; set; }
    public AutoEdifRange? FRange { get; set; }
    public AutoEdifSingleValueSet? FSingleValueSet { get; set; }
    public List<AutoEdifComment> List_Comments { get; set; }
    public List<AutoEdifUserData> List_UserDataItems { get; set; }

    /// <summary>
    /// The lists start empty; the four single parts stay null until they are assigned.
    /// </summary>
    public AutoEdifIntraFigureGroupSpacing(EDIFAutoParser parser)
        : base(parser)
    {
        this.List_Comments = new List<AutoEdifComment>();
        this.List_UserDataItems = new List<AutoEdifUserData>();
    }
    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        // A parent can pass a caption naming the field that holds this object; a null or empty
        // caption falls back to the class label.
        if (String.IsNullOrEmpty(forcedCaption))
            forcedCaption = "IntraFigureGroupSpacing";
        var result = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        // Each part that is set becomes its own subtree under result, in this order, followed by
        // the two lists.
        this.FRuleName?.Export_ToTreeView(treeView, result, "RuleName");
        this.FFigureGroupObject?.Export_ToTreeView(treeView, result, "FigureGroupObject");
        this.FRange?.Export_ToTreeView(treeView, result, "Range");
        this.FSingleValueSet?.Export_ToTreeView(treeView, result, "SingleValueSet");
        Export_ListToTreeView( this.List_Comments, treeView, result, ImageIndex(), "Comments");
        Export_ListToTreeView( this.List_UserDataItems, treeView, result, ImageIndex(), "UserDataItems");
        return result;
    }
}
