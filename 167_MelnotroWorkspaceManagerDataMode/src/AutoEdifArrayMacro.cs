/*
 * Models an ArrayMacro entry that wraps an optional plug, and exports it to a tree view as one
 * node with a Plug child branch added only when the plug is set.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifArrayMacro : EDIFObject
{
    public AutoEdifPlug FPlug { get; set; }                                   // FPlug


    public AutoEdifArrayMacro(EDIFAutoParser parser)
        : base(parser)
    {
    }

    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
        {
            forcedCaption = "ArrayMacro";
        }

        var treeNodeMacroArray = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
        FPlug?.Export_ToTreeView(treeView, treeNodeMacroArray, "Plug");
        return treeNodeMacroArray;
    }

}
