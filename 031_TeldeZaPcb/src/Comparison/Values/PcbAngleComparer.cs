/*
 * Compares angles with the AngleValuesEqual helper instead of exact double equality.
 */
using TeldeZa.Helpers;
using System.Collections.Generic;

namespace TeldeZa.Pcb.Comparison.Values;

internal class PcbAngleComparer : IEqualityComparer<double>
{
    public bool Equals(double angle1, double angle2)
    {
        return angle1.AngleValuesEqual(angle2);
    }

    public int GetHashCode(double obj)
    {
        return obj.GetHashCode();
    }
}
