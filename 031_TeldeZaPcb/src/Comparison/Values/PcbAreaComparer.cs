/*
 * Compares areas with the AreaValuesEqual helper, passing the length unit from the shared
 * comparison context. The unit is read at each call, so changes to the context apply to later
 * comparisons.
 */
using TeldeZa.Helpers;
using TeldeZa.Pcb.Context;
using System.Collections.Generic;

namespace TeldeZa.Pcb.Comparison.Values;

internal class PcbAreaComparer : IEqualityComparer<double>
{
    public PcbAreaComparer(IPcbComparisonContext context)
    {
        this.context = context;
    }

    public bool Equals(double area1, double area2)
    {
        return area1.AreaValuesEqual(area2, context.LengthUnit);
    }

    public int GetHashCode(double obj)
    {
        return obj.GetHashCode();
    }

    private readonly IPcbComparisonContext context;
}
