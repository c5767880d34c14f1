/*
 * Stores one integer level and shows it as a node with a single text leaf.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using System;

/// <summary>
/// TAutoEdifKeywordLevel
/// </summary>
internal class AutoEdifKeywordLevel : EDIFObject
{
    public int FLevel { get; set; }

    public AutoEdifKeywordLevel(EDIFAutoParser parser)
        : base(parser)
    {
    }
    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (String.IsNullOrEmpty(forcedCaption))
            forcedCaption = "KeywordLevel";
        var result = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        // The level is formatted into the leaf caption: an unset level is 0 and shows as Level-0,
        // and a level of 3 shows as Level-3.
        AddTreeNode(treeView, result, "Level-" + this.FLevel.ToString(), (0), this);
        return result;
    }
}
