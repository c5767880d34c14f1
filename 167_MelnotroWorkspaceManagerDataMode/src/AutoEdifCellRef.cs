/*
 * Models a reference to a cell, made of a cell name reference and a library reference, and exports
 * it to a tree view as a CellRef node with a child branch for each reference that is set.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifCellRef : EDIFObject
{
    public AutoEdifNameRef FCell { get; set; }                                // FCell

    public AutoEdifLibraryRef FLibrary { get; set; }                          // FLibrary


    public AutoEdifCellRef(EDIFAutoParser parser)
        : base(parser)
    {
    }

    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
        {
            forcedCaption = "CellRef";
        }

        var treeNodeCellRef = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
        FCell?.Export_ToTreeView(treeView, treeNodeCellRef, "Cell");
        FLibrary?.Export_ToTreeView(treeView, treeNodeCellRef, "Library");
        return treeNodeCellRef;
    }

}
