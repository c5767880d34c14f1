/*
 * Models a rectangular room on a PCB layer. It has a name, a scope expression and an optional
 * component class, and it describes itself for tree and list views. New rooms span (0,0) to
 * (20000000,10000000) on the top layer.
 */
using System;

using RT_PCB;
using RT_Workspace;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class Room : Connective
{
    public int LX { get; set; }
    public int LY { get; set; }
    public int HX { get; set; }
    public int HY { get; set; }
    public string RoomName { get; set; }
    public string Scope1Expression { get; set; }
    public TV6_Layer Layer { get; set; }

    public ComponentClass ComponentClass { get; set; }

    public Room(Connective aDocument) : base(aDocument)
    {
        ObjectKind = TWorkspaceObjectId.eIdRoom;
        LX = 0;
        LY = 0;
        HX = 20000000;
        HY = 10000000;
        Layer = TV6_Layer.eTopLayer;
        RoomName = String.Empty;
        Scope1Expression = String.Empty;
        ComponentClass = null;
    }

    protected override WS_Interfaces.IAdapter DoCreateAdapter()
    {
        return new RoomAdapter(this);
    }

    protected override AbstractObject CreateThis(Connective aDocument)
    {
        return new Room(aDocument);
    }

    public override string GetState_TreeDescriptorString()
    {
        // Builds text such as "Room R1 (Scope=X) <layer text>". The name and scope parts are added
        // only when non-empty, and the layer text is always added.
        string result = "Room";
        if (!string.IsNullOrEmpty(RoomName))
        {
            result += " " + RoomName;
        }
        if (!string.IsNullOrEmpty(Scope1Expression))
        {
            result += " (Scope=" + Scope1Expression + ")";
        }
         
        // Layer is used as an index into the layer name table, so it must be a layer that the
        // table covers.
        result += " " + RT_PCB.Consts.cLayerStrings[Layer];
        return result;
    }


    /// <summary>
    /// Adds the room's own parameters after the base entries. The room name is listed under the
    /// "Rule Name" label.
    /// </summary>
    public override void Export_ToListView(ITree listView)
    {
        base.Export_ToListView(listView);
        BasicUtils.AddListViewParameter(listView, "Rule Name", RoomName);
        BasicUtils.AddListViewParameter(listView, "Scope", Scope1Expression);
        BasicUtils.AddListViewParameter(listView, "Layer", RT_PCB.Consts.cLayerStrings[Layer]);
        BasicUtils.AddListViewParameter(listView, "Lx", LX.ToString());
        BasicUtils.AddListViewParameter(listView, "Ly", LY.ToString());
        BasicUtils.AddListViewParameter(listView, "Hx", HX.ToString());
        BasicUtils.AddListViewParameter(listView, "Hy", HY.ToString());
    }
}
