/*
 * Holds the members of a join as three lists (port references, port lists and global port
 * references) and exports each list under one Joined node.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using System;
using System.Collections.Generic;

/// <summary>
/// TAutoEdifJoined
/// </summary>
internal class AutoEdifJoined : EDIFObject
{
    public List<AutoEdifPortRef> List_Ports { get; set; }
    public List<AutoEdifPortList> List_PortLists { get; set; }
    public List<AutoEdifGlobalPortRef> List_GlobalPorts { get; set; }

    /// <summary>
    /// All three lists start empty, so a join with nothing added still passes non-null lists to
    /// Export_ListToTreeView.
    /// </summary>
    public AutoEdifJoined(EDIFAutoParser parser)
        : base(parser)
    {
        this.List_Ports = new List<AutoEdifPortRef>();
        this.List_PortLists = new List<AutoEdifPortList>();
        this.List_GlobalPorts = new List<AutoEdifGlobalPortRef>();
    }
    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (String.IsNullOrEmpty(forcedCaption))
            forcedCaption = "Joined";
        var result = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        // The lists are exported in a fixed order: ports, then port lists, then global ports.
        Export_ListToTreeView( this.List_Ports, treeView, result, ImageIndex(), "Ports");
        Export_ListToTreeView( this.List_PortLists, treeView, result, ImageIndex(), "PortLists");
        Export_ListToTreeView( this.List_GlobalPorts, treeView, result, ImageIndex(), "GlobalPorts");
        return result;
    }
}
