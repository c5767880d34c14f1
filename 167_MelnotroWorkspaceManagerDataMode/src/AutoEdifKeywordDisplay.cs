/*
 * Holds a keyword name and its display settings, and exports them as a KeywordDisplay node with a
 * name leaf followed by a Displays list.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using System;
using System.Collections.Generic;

/// <summary>
/// TAutoEdifKeywordDisplay
/// </summary>
internal class AutoEdifKeywordDisplay : EDIFObject
{
    public string? FKeywordName { get; set; }
    public List<AutoEdifDisplay> List_Displays { get; set; }

    public AutoEdifKeywordDisplay(EDIFAutoParser parser)
        : base(parser)
    {
        this.List_Displays = new List<AutoEdifDisplay>();
    }
    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (String.IsNullOrEmpty(forcedCaption))
            forcedCaption = "KeywordDisplay";
        var result = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        // String concatenation treats a null name as empty, so an unset name gives the leaf
        // caption KeywordName- with nothing after the dash.
        AddTreeNode(treeView, result, "KeywordName-" + this.FKeywordName, (0), this);
        Export_ListToTreeView( this.List_Displays, treeView, result, ImageIndex(), "Displays");
        return result;
    }
}
