/*
 * Compares bus entries as lines, registering only the properties that the line comparer already
 * registers and adding none of its own.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Comparer;

internal class SchBusEntryComparer : SchLineComparer<ISch_BusEntry>
{
    public SchBusEntryComparer(SchComparer schComparer, IComparisonContext context) : base(schComparer, context)
    {
    }

    public override void RegisterProperties()
    {
        base.RegisterProperties();
    }
}
