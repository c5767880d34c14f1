/*
 * Models a cell with a name, a cell type, an optional status and view map, and lists of views,
 * properties, comments and user data. It exports the whole structure to a tree view. Each single
 * part exports its own branch under the cell node. The four lists follow as groups through
 * Export_ListToTreeView.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifCell : EDIFObject
{
    public AutoEdifNameDef FCellName { get; set; }                            // FCellName

    public AutoEdifCellType FCellType { get; set; }                           // FCellType

    public List<AutoEdifView> List_Views { get; set; }                              // FViews

    public List<AutoEdifProperty> List_Properties { get; set; }                       // FProperties

    public List<AutoEdifComment> List_Comments { get; set; }                        // FComments

    public List<AutoEdifUserData> List_UserDataItems { get; set; }                   // FUserDataItems

    public AutoEdifStatus FStatus { get; set; }                               // FStatus

    public AutoEdifViewMap FViewMap { get; set; }                             // FViewMap


    public AutoEdifCell(EDIFAutoParser parser)
        : base(parser)
    {
        // The lists start empty, so the export receives lists rather than null. Status and ViewMap
        // are set to null, so they appear in the tree only after something assigns them.
        List_Views = new List<AutoEdifView>();
        List_Properties = new List<AutoEdifProperty>();
        List_Comments = new List<AutoEdifComment>();
        List_UserDataItems = new List<AutoEdifUserData>();
        FStatus = null;
        FViewMap = null;
    }

    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
        {
            forcedCaption = "Cell";
        }

        var treeNodeCell = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
        FCellName?.Export_ToTreeView(treeView, treeNodeCell, "CellName");
        FCellType?.Export_ToTreeView(treeView, treeNodeCell, "CellType");
        // Status and ViewMap are exported before the lists, even though they are declared after
        // them.
        FStatus?.Export_ToTreeView(treeView, treeNodeCell, "Status");
        FViewMap?.Export_ToTreeView(treeView, treeNodeCell, "ViewMap");
        Export_ListToTreeView(List_Views, treeView, treeNodeCell, this.ImageIndex(), "Views");
        Export_ListToTreeView(List_Properties, treeView, treeNodeCell, this.ImageIndex(), "Properties");
        Export_ListToTreeView(List_Comments, treeView, treeNodeCell, this.ImageIndex(), "Comments");
        Export_ListToTreeView(List_UserDataItems, treeView, treeNodeCell, this.ImageIndex(), "UserDataItems");
        return treeNodeCell;
    }

}
