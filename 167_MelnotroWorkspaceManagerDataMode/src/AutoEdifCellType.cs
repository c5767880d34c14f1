/*
 * Holds a cell kind and exports it as a CellType node with one leaf labelled Kind- followed by the
 * kind's text.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifCellType : EDIFObject
{
    public EdifTypes.TAutoEdifCellKind FKind { get; set; }                         // FKind


    public AutoEdifCellType(EDIFAutoParser parser)
        : base(parser)
    {
    }

    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
        {
            forcedCaption = "CellType";
        }

        var treeNodeCellType = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
        // The enum's integer value indexes CCellKindStrings, so that table must follow the enum's
        // order. A value outside the table makes the lookup throw.
        AddTreeNode(treeView, treeNodeCellType, "Kind-" + EdifTypes.CCellKindStrings[(int)FKind], 0, this);
        return treeNodeCellType;
    }

}
