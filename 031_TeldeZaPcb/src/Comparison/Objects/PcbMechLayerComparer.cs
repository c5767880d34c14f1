/*
 * Compares mechanical layers, identified by the handle from PcbHandles and named by their layer
 * name. It registers the name, the numeric layer id, and the layer kind. The kind is converted
 * with a converter owned by this comparer, and the layer id is always compared.
 */
using RT_PCB;
using TeldeZa.Pcb.Comparison.Objects.Configurations;
using TeldeZa.Pcb.Converters;
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using RT_PCB.Enumerations;
using CoreInterfaces;
using Basic;

namespace TeldeZa.Pcb.Comparison.Objects;

internal class PcbMechLayerComparer<TObj> : PcbObjectComparer<TObj> where TObj : IPCB_MechanicalLayer
{
    /// <summary>
    /// Created once per comparer instance and reused for every Kind conversion.
    /// </summary>
    private PcbMechLayerKindConverter MechLayerKindConverter { get; } = new PcbMechLayerKindConverter();

    public PcbMechLayerComparer(PcbComparer parent, IComparisonContext context)
        : base(parent, context)
    {
    }

    protected override string GetHandle(TObj obj)
    {
        return PcbHandles.GetHandle(obj);
    }
    protected override string GetName(TObj obj)
    {
        return obj.GetState_LayerName();
    }

    protected override string GetKind(TObj obj)
    {
        return "MechanicalLayer";
    }
    protected override string GetDisplayKind(TObj obj)
    {
        return "Mechanical Layer";
    }

    public override void RegisterProperties()
    {
        base.RegisterProperties();

        RegisterProperty("Name", (TObj obj) => obj.GetState_LayerName());

        // LayerId is compared for every pair and listed for an added layer, which is created with
        // this id.
        RegisterProperty("LayerId", (TObj obj) =>
        {
            // The V7 layer ID is turned into a string, so LayerId is compared and reported as
            // text.
            TV7_Layer layer = obj.V7_LayerID();
            return layer.ID.ToString();
        }, getIgnoreInCompareFunc: (TObj obj1, TObj obj2) => { return false; });

        // Kind uses the default comparison with this comparer's own converter; the enum name is
        // kept as metadata.
        RegisterProperty("Kind", (TObj obj) => obj.GetState_Kind(), converter: MechLayerKindConverter,
                                 getPropertyMetadataFunc: (TObj obj) => obj.GetState_Kind().ToString());
    }
}
