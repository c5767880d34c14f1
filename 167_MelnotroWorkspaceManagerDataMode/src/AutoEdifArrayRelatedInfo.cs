/*
 * Models array-related information that can carry an array macro, an array site and a base array,
 * along with comments and user data, and exports it to a tree view. Each of the three single parts
 * exports its own branch under this node. The two lists then go through Export_ListToTreeView.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifArrayRelatedInfo : EDIFObject
{
    public AutoEdifArrayMacro FArrayMacro { get; set; }                       // FArrayMacro

    public AutoEdifArraySite FArraySite { get; set; }                         // FArraySite

    public AutoEdifBaseArray FBaseArray { get; set; }                         // FBaseArray

    public List<AutoEdifComment> List_Comments { get; set; }                        // FComments

    public List<AutoEdifUserData> List_UserDataItems { get; set; }                   // FUserDataItems


    public AutoEdifArrayRelatedInfo(EDIFAutoParser parser)
        : base(parser)
    {
        List_Comments = new List<AutoEdifComment>();
        List_UserDataItems = new List<AutoEdifUserData>();
    }

    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
        {
            forcedCaption = "ArrayRelatedInfo";
        }

        var treeNodeArrayRelatedInfo = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
        // The captions passed here match the children's own defaults: AutoEdifArrayMacro,
        // AutoEdifArraySite and AutoEdifBaseArray would label themselves ArrayMacro, ArraySite and
        // BaseArray anyway. The labels therefore stay the same if a caption here becomes empty.
        FArrayMacro?.Export_ToTreeView(treeView, treeNodeArrayRelatedInfo, "ArrayMacro");
        FArraySite?.Export_ToTreeView(treeView, treeNodeArrayRelatedInfo, "ArraySite");
        FBaseArray?.Export_ToTreeView(treeView, treeNodeArrayRelatedInfo, "BaseArray");
        Export_ListToTreeView(List_Comments, treeView, treeNodeArrayRelatedInfo, this.ImageIndex(), "Comments");
        Export_ListToTreeView(List_UserDataItems, treeView, treeNodeArrayRelatedInfo, this.ImageIndex(), "UserDataItems");
        return treeNodeArrayRelatedInfo;
    }


}
