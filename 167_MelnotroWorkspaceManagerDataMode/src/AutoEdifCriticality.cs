/*
 * Holds an integer criticality and an optional display setting, and exports them as a Criticality
 * node with a value leaf and a DisplayValue child.
 */
using static Melnotro.WorkspaceManager.DataModel.EdifTypes;

namespace Melnotro.WorkspaceManager.DataModel
{
class AutoEdifCriticality : EDIFObject
{
    public int FValue { get; set; }
    public AutoEdifIntegerDisplay FDisplayValue { get; set; }

    public AutoEdifCriticality(EDIFAutoParser parser)
        : base(parser)
    {
    }

    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
            forcedCaption = "Criticality";

        Rt_TreeListAdapter.ITreeNode newNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        // The integer is printed in the leaf caption, so a value of 5 yields "Value-5"; the leaf
        // is still added when the value is the default 0.
        EDIFObject.AddTreeNode(treeView, newNode, "Value-" + FValue.ToString(), 0, this);
        FDisplayValue?.Export_ToTreeView(treeView, newNode, "DisplayValue");
        return newNode;
    }
}// class AutoEdifCriticality
}
