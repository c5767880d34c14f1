/*
 * Wraps a single corner kind value and exports it as a CornerType node with one leaf that names
 * the kind.
 */
using static Melnotro.WorkspaceManager.DataModel.EdifTypes;

namespace Melnotro.WorkspaceManager.DataModel
{
class AutoEdifCornerType : EDIFObject
{
    public TAutoEdifCornerKind FKind { get; set; }

    public AutoEdifCornerType(EDIFAutoParser parser)
        : base(parser)
    {
    }

    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
            forcedCaption = "CornerType";

        Rt_TreeListAdapter.ITreeNode newNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        // The enum is cast to int and used as an index into CCornerKindStrings, so every kind
        // value needs an entry; a kind whose value is 2 gives "Kind-" followed by element 2.
        EDIFObject.AddTreeNode(treeView, newNode, "Kind-" + CCornerKindStrings[(int)FKind], 0, this);
        return newNode;
    }
}// class AutoEdifCornerType
}
