/*
 * Rectangles are compared corner field by corner field: x1, y1, x2 and y2 each use
 * CoordValuesEqual with the context's length unit. Corners are not normalised, so the same area
 * stored with swapped corners compares unequal.
 */
using TeldeZa.Helpers;
using TeldeZa.Pcb.Context;
using Basic;
using System.Collections.Generic;

namespace TeldeZa.Pcb.Comparison.Values;

internal class PcbCoordRectComparer : IEqualityComparer<TCoordRect>
{
    public PcbCoordRectComparer(IPcbComparisonContext context)
    {
        this.context = context;
    }

    public bool Equals(TCoordRect r1, TCoordRect r2)
    {
        return r1.x1.CoordValuesEqual(r2.x1, context.LengthUnit) && r1.y1.CoordValuesEqual(r2.y1, context.LengthUnit) &&
               r1.x2.CoordValuesEqual(r2.x2, context.LengthUnit) && r1.y2.CoordValuesEqual(r2.y2, context.LengthUnit);
    }

    public int GetHashCode(TCoordRect obj)
    {
        return obj.GetHashCode();
    }

    private readonly IPcbComparisonContext context;
}
