/*
 * Common ISdEntry members for entry adapters: the designator, a comment built from the entry's
 * parts, the mated entry, the entry type and the entry's pins.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.HarnessSource;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;
using Rt_SystemDesign.Interfaces;
using RT_SystemDesign.ECO;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters;

internal abstract class EntryAdapter<TEntry> : ParametrizedObjectAdapter<TEntry>, ISdEntry where TEntry : BaseEntry
{
    internal EntryAdapter(TEntry adaptedObject) : base(adaptedObject)
    {
    }

    public string GetDesignator()
    {
        return AdaptedObject.Designator;
    }

    public string GetComment()
    {
        return AdaptedObject.GetPartsComments(false);
    }

    /// <summary>
    /// A null mated entry yields null through the factory.
    /// </summary>
    public ISdEntry GetMatedEntry()
    {
        return AdapterFactory.GetAdapter<ISdEntry>(AdaptedObject.MatedEntry);
    }

    /// <summary>
    /// This is a direct cast between the two enums, so the numeric values of EntryType must line up
    /// with those of TSdEntryType.
    /// </summary>
    public TSdEntryType GetEntryType()
    {
        return (TSdEntryType)AdaptedObject.EntryType;
    }

    public ISdPinList GetPins()
    {
        return new PinList(AdaptedObject.GetPins());
    }
}
