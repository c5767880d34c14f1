/*
 * Describes drill layer pairs to the generic PCB object comparison: the handle comes from
 * PcbHandles, the kind strings are fixed, and the name is the pair's own name. RegisterProperties
 * adds the pair type, the start and end layers and the substacks to the base properties, each read
 * by a value getter and a metadata getter.
 */
using RT_PCB;
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using Basic;
using PCBInterfaces;

namespace TeldeZa.Pcb.Comparison.Objects;

/// <summary>
/// Comparer for <see cref="RT_PCB.IPCB_DrillLayerPair"/>  objects.
/// </summary>
/// <typeparam name="TObj">The concrete type of the drill pair object.</typeparam>
internal class PcbDrillLayerPairComparer<TObj> : PcbObjectComparer<TObj>
    where TObj : RT_PCB.IPCB_DrillLayerPair
{
    public PcbDrillLayerPairComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
    {
    }

    protected override string GetHandle(TObj obj)
    {
        return PcbHandles.GetHandle(obj);
    }

    protected override string GetKind(TObj obj)
    {
        return "DrillLayerPair";
    }
    

    protected override string GetDisplayKind(TObj obj)
    {
        return "Drill Pair";
    }

    protected override string GetName(TObj obj)
    {
        return obj.GetState_Name();
    }

    /// <summary>
    /// Joins the pair's substacks in enumeration order with ", ", and userRepresentation picks
    /// names over Ids, so substacks named A and B give "A, B" while no substacks give an empty
    /// string.
    /// </summary>
    private string GetSubstacks(RT_PCB.IPCB_DrillLayerPair drillLayerPair, bool userRepresentation)
    {
        var list = new List<string>();

        foreach (var stack in drillLayerPair.GetDefinedOnSubstacks())
        {
            string id = userRepresentation ? stack.GetState_Name() : stack.Id();
            list.Add(id);
        }

        return string.Join(", ", list);
    }

    /// <summary>
    /// The substacks property compares the list of names but records the list of Ids as metadata,
    /// and its last predicate returns true for every pair.
    /// </summary>
    public override void RegisterProperties()
    {
        base.RegisterProperties();
      
        RegisterProperty("Kind", obj => obj.GetState_DrillLayerPairType(), converter: Parent.DrillLayerPairTypeConverter, getPropertyMetadataFunc: obj => obj.GetState_DrillLayerPairType().ToString());
        // Layers use the parent's layer comparer and converter, and the metadata is the layer ID
        // as text.
        RegisterProperty("StartLayer", obj => obj.GetStartLayer(), Parent.LayerV7Comparer, Parent.LayerV7Converter, obj => obj.GetStartLayer().ID.ToString());
        RegisterProperty("EndLayer", obj => obj.GetEndLayer(), Parent.LayerV7Comparer, Parent.LayerV7Converter, obj => obj.GetEndLayer().ID.ToString());

        // defined on substacks
        RegisterProperty("Substacks", obj => GetSubstacks(obj, userRepresentation: true), null, null, obj => GetSubstacks(obj, userRepresentation: false), (obj1, obj2) => true);
    }
}
