/*
 * Pairs a string token with an optional display description and exports them as a ComplexString
 * node with a token leaf and a StringDisplay child.
 */
using static Melnotro.WorkspaceManager.DataModel.EdifTypes;

namespace Melnotro.WorkspaceManager.DataModel
{
class AutoEdifComplexString : EDIFObject
{
    public string FStringToken { get; set; }
    public AutoEdifStringDisplay FStringDisplay { get; set; }

    public AutoEdifComplexString(EDIFAutoParser parser)
        : base(parser)
    {
    }

    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
            forcedCaption = "ComplexString";

        Rt_TreeListAdapter.ITreeNode newNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        // The token is shown in the leaf caption with image index 0; a null token concatenates as
        // empty, so the leaf then reads just "StringToken-".
        EDIFObject.AddTreeNode(treeView, newNode, "StringToken-" + FStringToken, 0, this);
        FStringDisplay?.Export_ToTreeView(treeView, newNode, "StringDisplay");
        return newNode;
    }
}// class AutoEdifComplexString
}
