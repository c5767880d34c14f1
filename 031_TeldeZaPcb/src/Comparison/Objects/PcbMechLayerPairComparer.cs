/*
 * Compares mechanical layer pair descriptions as PCB objects. Each pair is identified by a handle
 * computed from its converted layer pair form and labelled by its own name. It is compared on its
 * two layers and its pair kind, on top of whatever the base class registers.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Types;
using Basic;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Objects;

internal class PcbMechLayerPairComparer<TObj> : PcbObjectComparer<TObj> where TObj : PcbMechanicalLayerPairDescription
{
    public PcbMechLayerPairComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
    {
    }

    protected override string GetHandle(TObj obj)
    {
        return PcbHandles.GetHandle(obj.AsTMechanicalLayerPair());
    }

    protected override string GetDisplayKind(TObj obj)
    {
        return "Layer Pair";
    }

    protected override string GetName(TObj obj)
    {
        return obj.GetName();
    }

    protected override string GetKind(TObj obj)
    {
        return "MechanicalLayerPair";
    }

    public override void RegisterProperties()
    {
        base.RegisterProperties();
        // Both layers use the parent's layer comparer and converter, and the last delegate renders
        // only the layer's numeric ID as the display text.
        RegisterProperty("Layer1", obj => obj.Layer1, Parent.LayerV7Comparer, Parent.LayerV7Converter, obj => obj.Layer1.ID.ToString());
        RegisterProperty("Layer2", obj => obj.Layer2, Parent.LayerV7Comparer, Parent.LayerV7Converter, obj => obj.Layer2.ID.ToString());
        // Kind passes no comparer, only the parent's pair-kind converter, and shows the enum's
        // name as text.
        RegisterProperty("Kind", obj => obj.PairKind, null, Parent.MechLayerPairKindConverter, obj => obj.PairKind.ToString());
    }
}
