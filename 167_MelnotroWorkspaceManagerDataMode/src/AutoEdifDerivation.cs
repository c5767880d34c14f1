/*
 * Wraps a derivation kind value and exports it as a Derivation node with one leaf that names the
 * kind.
 */
using static Melnotro.WorkspaceManager.DataModel.EdifTypes;

namespace Melnotro.WorkspaceManager.DataModel
{
class AutoEdifDerivation : EDIFObject
{
    public TAutoEdifDerivationKind FKind { get; set; }

    public AutoEdifDerivation(EDIFAutoParser parser)
        : base(parser)
    {
    }

    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
            forcedCaption = "Derivation";

        Rt_TreeListAdapter.ITreeNode newNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        // The kind indexes CDerivationKindStrings by its integer value, so the array needs an
        // entry for each kind; a kind outside its bounds throws IndexOutOfRangeException here.
        EDIFObject.AddTreeNode(treeView, newNode, "Kind-" + CDerivationKindStrings[(int)FKind], 0, this);
        return newNode;
    }
}// class AutoEdifDerivation
}
