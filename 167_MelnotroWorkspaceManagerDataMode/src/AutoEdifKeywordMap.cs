/*
 * Holds an optional keyword level and a list of comments, and exports both under one KeywordMap
 * node.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using System;
using System.Collections.Generic;

/// <summary>
/// TAutoEdifKeywordMap
/// </summary>
internal class AutoEdifKeywordMap : EDIFObject
{
    public AutoEdifKeywordLevel? FKeywordLevel { get; set; }
    /// <summary>
    /// The setter is private, so outside code can add to the comment list but cannot replace it;
    /// the constructor creates the list.
    /// </summary>
    public List<AutoEdifComment> List_Comments { get; private set; }

    public AutoEdifKeywordMap(EDIFAutoParser parser)
        : base(parser)
    {
        this.List_Comments = new List<AutoEdifComment>();
    }
    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (String.IsNullOrEmpty(forcedCaption))
            forcedCaption = "KeywordMap";
        var result = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        // The level subtree, if set, is added before the comments.
        this.FKeywordLevel?.Export_ToTreeView(treeView, result, "KeywordLevel");
        Export_ListToTreeView( this.List_Comments, treeView, result, ImageIndex(), "Comments");
        return result;
    }
}
