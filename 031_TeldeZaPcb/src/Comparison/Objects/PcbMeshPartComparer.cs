/*
 * Compares mesh part descriptions by the handle and name they report themselves. Beyond the base
 * class properties, it checks only the DRC-enabled flag and the opacity.
 */
using TeldeZa.Contracts;
using TeldeZa.Pcb.Types;

namespace TeldeZa.Pcb.Comparison.Objects;

internal class PcbMeshPartComparer<TObj> : PcbObjectComparer<TObj> where TObj : PcbMeshPartDescription
{
    public PcbMeshPartComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
    {
    }

    protected override string GetHandle(TObj obj)
    {
        return obj.GetHandle();
    }

    protected override string GetDisplayKind(TObj obj)
    {
        return "Mesh Part";
    }

    protected override string GetName(TObj obj)
    {
        return obj.GetName();
    }

    protected override string GetKind(TObj obj)
    {
        return "MeshPart";
    }

    public override void RegisterProperties()
    {
        base.RegisterProperties();
        // These two pass only a name and a getter, so every other registration argument keeps its
        // default.
        RegisterProperty("DRCEnabled", obj => obj.GetDRCEnabled());
        RegisterProperty("Opacity", obj => obj.GetOpacity());
    }
}
