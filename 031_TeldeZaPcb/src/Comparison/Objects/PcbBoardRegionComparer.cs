/*
 * Registers the properties compared between two board regions, with net and layer comparison
 * turned off.
 */
using TeldeZa.Contracts;
using System;

namespace TeldeZa.Pcb.Comparison.Objects;

internal class PcbBoardRegionComparer<TObj>(PcbComparer parent, IComparisonContext context)
    : PcbPrimitiveComparer<TObj>(parent, context)
    where TObj : RT_PCB.IPCB_BoardRegion
{
    protected override string GetKind(TObj obj) => "BoardRegion";
    protected override string GetDisplayKind(TObj obj) => "Board Region";
    /// <summary>
    /// Combines the region name with its layer stack name, e.g. "Rigid (Main)"; with no stack this
    /// gives "Rigid ()".
    /// </summary>
    protected override string GetDisplayName(TObj obj) => $"{obj.GetState_Name()} ({obj.GetState_LayerStack()?.GetState_Name()})";
    protected override string GetName(TObj obj) => obj.GetState_Name();
    protected override bool CompareNetAndLayer => false;

    public override void RegisterProperties()
    {
        base.RegisterProperties();

        RegisterProperty("Name", obj => obj.GetState_Name());
        RegisterProperty("RegionPriority", obj => obj.GetState_Priority());
        RegisterProperty("CustomCoverlays", obj => obj.GetState_CustomCoverlays());
        // The layer stack is compared by name, but its Id is what gets displayed.
        RegisterProperty(
            "LayerStack",
            obj => obj.GetState_LayerStack()?.GetState_Name(),
            null,
            null,
            obj => obj.GetState_LayerStack()?.Id()
        );
        RegisterProperty("Locked3D", obj => obj.GetState_Locked3D());
        // Geometry is compared through a hash of the region cast to IPCB_Region, while the JSON
        // form is used only for display.
        RegisterProperty(
            "Geometry",
            obj => Helpers.GeometryHasher.GetGeometryHash((RT_PCB.IPCB_Region)obj),
            null,
            null,
            obj => Helpers.PcbHelper.GetGeometryJsonString((RT_PCB.IPCB_Region)obj)
        );
    }
}
