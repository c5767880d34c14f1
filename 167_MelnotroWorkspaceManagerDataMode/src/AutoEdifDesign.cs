/*
 * Represents a design as a name, a reference to a cell, an optional status, and lists of comments,
 * properties and user data, all exported as one Design subtree. The constructor prepares the lists
 * and sets the status to null. The export can then skip any missing single part and pass the lists
 * on as named groups.
 */
using System.Collections.Generic;
using static Melnotro.WorkspaceManager.DataModel.EdifTypes;

namespace Melnotro.WorkspaceManager.DataModel
{
class AutoEdifDesign : EDIFObject
{
    public AutoEdifNameDef FDesignName { get; set; }
    public AutoEdifCellRef FCellRef { get; set; }
    public List<AutoEdifComment> List_Comments { get; set; }
    public List<AutoEdifProperty> List_Properties { get; set; }
    public List<AutoEdifUserData> List_UserDatas { get; set; }
    public AutoEdifStatus FStatus { get; set; }

    public AutoEdifDesign(EDIFAutoParser parser)
        : base(parser)
    {
        List_Comments = new List<AutoEdifComment>();
        List_Properties = new List<AutoEdifProperty>();
        List_UserDatas = new List<AutoEdifUserData>();
        // Null stands for no status read; only the status is set to null explicitly here, although
        // the name, the cell reference and the status are all checked for null during export.
        FStatus = null;
    }

    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
            forcedCaption = "Design";

        Rt_TreeListAdapter.ITreeNode newNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        // The single parts come first, in the order name, cell reference, status, followed by the
        // three list groups.
        FDesignName?.Export_ToTreeView(treeView, newNode, "DesignName");
        FCellRef?.Export_ToTreeView(treeView, newNode, "CellRef");
        FStatus?.Export_ToTreeView(treeView, newNode, "Status");
        Export_ListToTreeView<AutoEdifComment>(List_Comments, treeView, newNode, ImageIndex(), "Comments");
        Export_ListToTreeView<AutoEdifProperty>(List_Properties, treeView, newNode, ImageIndex(), "Properties");
        Export_ListToTreeView<AutoEdifUserData>(List_UserDatas, treeView, newNode, ImageIndex(), "UserDatas");
        return newNode;
    }
}// class AutoEdifDesign
}
