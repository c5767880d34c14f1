/*
 * Two length values are equal only when presence, number and unit all match. No conversion is
 * done, so the same length in different units counts as different.
 */
using Rt_LayerStackManager.Interfaces;
using System.Collections.Generic;

namespace TeldeZa.Pcb.Comparison.Values;

internal class LsmLengthValueComparer : IEqualityComparer<TLsmSdkLengthValue>
{
    public bool Equals(TLsmSdkLengthValue x, TLsmSdkLengthValue y)
    {
        // Value is compared even when HasValue is false, so two empty values with different stored
        // numbers are unequal.
        return
            x.HasValue == y.HasValue &&
            x.Value == y.Value &&
            x.LengthUnit == y.LengthUnit;
    }

    public int GetHashCode(TLsmSdkLengthValue obj)
    {
        return obj.GetHashCode();
    }
}
