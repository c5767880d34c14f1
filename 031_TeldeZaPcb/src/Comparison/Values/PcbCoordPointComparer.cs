/*
 * Two points are equal only when both X and Y pass CoordValuesEqual under the context's current
 * length unit. If either axis fails, the points differ, and the unit is read on every call.
 */
using TeldeZa.Helpers;
using TeldeZa.Pcb.Context;
using System.Collections.Generic;
using System.Drawing;

namespace TeldeZa.Pcb.Comparison.Values;

internal class PcbCoordPointComparer : IEqualityComparer<Point>
{
    public PcbCoordPointComparer(IPcbComparisonContext context)
    {
        this.context = context;
    }

    public bool Equals(Point p1, Point p2)
    {
        return p1.X.CoordValuesEqual(p2.X, context.LengthUnit) && p1.Y.CoordValuesEqual(p2.Y, context.LengthUnit);
    }

    public int GetHashCode(Point obj)
    {
        return obj.GetHashCode();
    }

    private readonly IPcbComparisonContext context;
}
