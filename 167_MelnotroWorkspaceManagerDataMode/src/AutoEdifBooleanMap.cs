/*
 * Wraps one boolean value in a BooleanMap entry and exports it to a tree view as a node whose only
 * possible child is the BooleanValue branch, added when the value is set.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifBooleanMap : EDIFObject
{
    public AutoEdifBooleanValue FBooleanValue { get; set; }                   // FBooleanValue


    public AutoEdifBooleanMap(EDIFAutoParser parser)
        : base(parser)
    {
    }

   
    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
        {
            forcedCaption = "BooleanMap";
        }

        var treeNodeBooleanMap = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
        FBooleanValue?.Export_ToTreeView(treeView, treeNodeBooleanMap, "BooleanValue");
        return treeNodeBooleanMap;
    }


}
