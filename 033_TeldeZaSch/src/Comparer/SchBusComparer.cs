/*
 * Compares buses with the wire comparison unchanged, because the override only calls the wire
 * property registration and adds no bus-specific properties.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Comparer;

internal class SchBusComparer<TObj> : SchWireComparer<TObj>
    where TObj : ISch_Bus
{
    public SchBusComparer(SchComparer schComparer, IComparisonContext context)
        : base(schComparer, context)
    {
    }

    public override void RegisterProperties()
    {
        base.RegisterProperties();
    }
}
