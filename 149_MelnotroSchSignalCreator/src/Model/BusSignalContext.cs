/*
 * A wide signal context for buses that also records the ids of the wide signals belonging to the
 * bus, in insertion order with duplicates kept, and reports its signal type as a bus.
 */
using System.Collections.Generic; 
using Rt_Util; 

namespace Melnotro.Sch.SignalCreator.Model;

public sealed class BusSignalContext : WideSignalContext
{
    public IReadOnlyList<Layer3Id> WideSignalsIds => wideSignalsIds;

    private readonly List<Layer3Id> wideSignalsIds = new();

    public BusSignalContext(int width, int offset, TBusKind kind, string prefix)
        : base(width, offset, kind, prefix)
    {
    }

    public override SignalType GetSignalType()
    {
        return SignalType.eBus;
    }

    public void AddWideSignalId(Layer3Id newWideSignalId)
    {
        wideSignalsIds.Add(newWideSignalId);
    }

    public void AddWideSignalsIds(IReadOnlyList<Layer3Id> newWideSignalsIds)
    {
        wideSignalsIds.AddRange(newWideSignalsIds);
    }
}
