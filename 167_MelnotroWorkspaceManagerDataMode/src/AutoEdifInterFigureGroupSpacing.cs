/*
 * Holds the parts parsed for one inter-figure-group spacing entry (a rule name, two figure group
 * objects, an optional range or single value set, and comment and user-data lists) and shows them
 * in a tree. Export_ToTreeView adds one node for the object. It then hangs each part beneath that
 * node by calling the part's own Export_ToTreeView with a field caption, so the tree follows the
 * object's nesting.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using System;
using System.Collections.Generic;

/// <summary>
/// TAutoEdifInterFigureGroupSpacing
/// </summary>
internal class AutoEdifInterFigureGroupSpacing : EDIFObject
{
    public AutoEdifNameDef? FRuleName { get; set; }
    public AutoEdifFigureGroupObject? FFigure1 { get; set; }
    public AutoEdifFigureGroupObject? FFigure2 { get; set; }
    public AutoEdifRange? FRange { get; set; }
    public AutoEdifSingleValueSet? FSingleValueSet { get; set; }
    public List<AutoEdifComment> List_Comments { get; set; }
    public List<AutoEdifUserData> List_UserDataItems { get; set; }

    /// <summary>
    /// Only the two lists are created here; the single parts stay null until they are assigned, and
    /// Export skips them while they are null.
    /// </summary>
    public AutoEdifInterFigureGroupSpacing(EDIFAutoParser parser)
        : base(parser)
    {
        this.List_Comments = new List<AutoEdifComment>();
        this.List_UserDataItems = new List<AutoEdifUserData>();
    }
    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (String.IsNullOrEmpty(forcedCaption))
            forcedCaption = "InterFigureGroupSpacing";
        var result = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        this.FRuleName?.Export_ToTreeView(treeView, result, "RuleName");
        this.FFigure1?.Export_ToTreeView(treeView, result, "Figure1");
        this.FFigure2?.Export_ToTreeView(treeView, result, "Figure2");
        this.FRange?.Export_ToTreeView(treeView, result, "Range");
        this.FSingleValueSet?.Export_ToTreeView(treeView, result, "SingleValueSet");
        Export_ListToTreeView( this.List_Comments, treeView, result, ImageIndex(), "Comments");
        Export_ListToTreeView( this.List_UserDataItems, treeView, result, ImageIndex(), "UserDataItems");
        return result;
    }
}
