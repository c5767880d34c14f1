/*
 * Holds a false part and a true part, each optional, and exports them to a tree view as a
 * BooleanValue node with a False or True child for each part that is set.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifBooleanValue : EDIFObject
{
    public AutoEdifFalse FFalse { get; set; }                                 // FFalse

    public AutoEdifTrue FTrue { get; set; }                                   // FTrue


    public AutoEdifBooleanValue(EDIFAutoParser parser)
        : base(parser)
    {
    }

    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
        {
            forcedCaption = "BooleanValue";
        }

        var treeNodeBooleanValue = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
        // If both parts are set, both children are added, with False first.
        FFalse?.Export_ToTreeView(treeView, treeNodeBooleanValue, "False");
        FTrue?.Export_ToTreeView(treeView, treeNodeBooleanValue, "True");
        return treeNodeBooleanValue;
    }


}
