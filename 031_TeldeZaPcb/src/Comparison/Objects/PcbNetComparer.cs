/*
 * Compares nets as primitives, with the base class's net-and-layer check switched off. It
 * registers state flags, counts, widths, length, delay and a geometry hash. When the parent asks
 * for it, it also attaches JSON metadata holding the routed length in mils.
 */
using TeldeZa.Contracts;
using TeldeZa.Contracts.Serialization;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Helpers;
using EDP;
using Newtonsoft.Json;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Objects;

internal class PcbNetComparer<TObj> : PcbPrimitiveComparer<TObj> where TObj : IPCB_Net
{
    public PcbNetComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
    {
    }

    protected override string GetName(TObj obj)
    {
        return obj.GetState_Name();
    }

    protected override string GetKind(TObj obj)
    {
        return "Net";
    }

    /// <summary>
    /// Turned off for nets, so the base class does not run its net-and-layer comparison on them.
    /// </summary>
    protected override bool CompareNetAndLayer => false;

    /// <summary>
    /// Returns null when the parent's AddNetMetadata flag is off or both sides are null. Otherwise
    /// the second object wins, so a net present on both sides reports the second side's length.
    /// </summary>
    protected override string? GetMetadata(TObj obj1, TObj obj2)
    {
        if (!Parent.AddNetMetadata)
        {
            return null;
        }

        // Casting to the nullable interface lets the null-coalescing operator work on the generic
        // TObj.
        IPCB_Net? obj = (IPCB_Net?)obj2 ?? obj1;
        if (obj is null)
        {
            return null;
        }

        // The routed length is converted from internal coordinates to mils before serialization.
        var meta = new PcbNetMetadata
        {
            RoutedLength = EDP.Utils.CoordToMils(obj.GetState_RoutedLength())
        };
        return JsonConvert.SerializeObject(meta);
    }

    public override void RegisterProperties()
    {
        base.RegisterProperties();
        RegisterProperty("Name", obj => obj.GetState_Name());
        // Computed values such as widths, counts, length, delay and geometry hash pass an extra
        // always-true delegate that the plain state properties like Name and Color do not.
        RegisterProperty("MinWidth", obj => PcbHelper.GetMinTrackArcWidth(obj), Parent.SizeComparer, Parent.SizeConverter, null, null, obj => true);
        // Visibility getters are negated so the property reads as "hide", matching its name.
        RegisterProperty("HideConnections", obj => !obj.GetState_ConnectsVisible());
        RegisterProperty("Color", obj => obj.GetState_Color());
        RegisterProperty("HideJumpers", obj => !obj.GetState_JumpersVisible());
        RegisterProperty("RemoveLoops", obj => obj.GetState_LoopRemoval());
        RegisterProperty("MaxWidth", obj => PcbHelper.GetMaxTrackArcWidth(obj), Parent.SizeComparer, Parent.SizeConverter, null, null, obj => true);
        RegisterProperty("PinCount", obj => obj.GetState_PinCount(), null, null, null, null, obj => true);
        RegisterProperty("ViaCount", obj => obj.GetState_ViaCount(), null, null, null, null, obj => true);
        RegisterProperty("TrackCount", obj => obj.GetTrackCount(), null, null, null, null, obj => true);
        RegisterProperty("ArcCount", obj => obj.GetArcCount(), null, null, null, null, obj => true);
        // The comparison uses the raw coordinate value with the size comparer, while the metadata
        // reports the same length in mils.
        RegisterProperty("RoutedLength", obj => obj.GetState_RoutedLength(), Parent.SizeComparer, Parent.SizeConverter, null, null, obj => true);
        // Assumes every net also implements IPCB_Net2. Total delay is compared as a double,
        // converted to picoseconds, and shown as invariant-culture text.
        RegisterProperty("Delay", obj => ((obj as IPCB_Net2)!).GetState_DelayTotal(), Parent.DoubleComparer, Parent.PicoSecondsConverter, obj => MathHelper.ToStringInvariant(((obj as IPCB_Net2)!).GetState_DelayTotal()), null, obj => true);
        RegisterProperty("Geometry", obj => GeometryHasher.GetGeometryHash(obj), null, null, null, null, obj => true);
    }
}
