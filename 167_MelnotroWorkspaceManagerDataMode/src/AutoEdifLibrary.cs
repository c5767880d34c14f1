/*
 * Holds one parsed library: its name, EDIF level, technology and status as optional single parts,
 * plus cells, comments and user data as lists. Export_ToTreeView builds a Library node and hands
 * each part to that part's own export. As a result, each cell's subtree is built by the cell
 * class.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using System;
using System.Collections.Generic;

/// <summary>
/// TAutoEdifLibrary
/// </summary>
internal class AutoEdifLibrary : EDIFObject
{
    public AutoEdifNameDef? FLibraryName { get; set; }
    public AutoEdifEdifLevel? FEdifLevel { get; set; }
    public AutoEdifTechnology? FTechnology { get; set; }
    public List<AutoEdifCell> List_Cells { get; set; }
    public List<AutoEdifComment> List_Comments { get; set; }
    public List<AutoEdifUserData> List_UserDataItems { get; set; }
    public AutoEdifStatus? FStatus { get; set; }

    /// <summary>
    /// The lists start empty. FStatus is nulled explicitly, while the other single parts keep their
    /// default null.
    /// </summary>
    public AutoEdifLibrary(EDIFAutoParser parser)
        : base(parser)
    {
        this.List_Cells = new List<AutoEdifCell>();
        this.List_Comments = new List<AutoEdifComment>();
        this.List_UserDataItems = new List<AutoEdifUserData>();
        this.FStatus = null;
    }
    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (String.IsNullOrEmpty(forcedCaption))
            forcedCaption = "Library";
        var result = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        this.FLibraryName?.Export_ToTreeView(treeView, result, "LibraryName");
        this.FEdifLevel?.Export_ToTreeView(treeView, result, "EdifLevel");
        this.FTechnology?.Export_ToTreeView(treeView, result, "Technology");
        // Status is exported with the other single parts, before the lists, even though it is
        // declared after them; the method, not the field order, sets the tree order.
        this.FStatus?.Export_ToTreeView(treeView, result, "Status");
        Export_ListToTreeView( this.List_Cells, treeView, result, ImageIndex(), "Cells");
        Export_ListToTreeView( this.List_Comments, treeView, result, ImageIndex(), "Comments");
        Export_ListToTreeView( this.List_UserDataItems, treeView, result, ImageIndex(), "UserDataItems");
        return result;
    }
}
