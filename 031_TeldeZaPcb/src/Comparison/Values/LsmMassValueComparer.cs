/*
 * Two mass values are equal only when presence, number and mass unit all match. No unit conversion
 * happens, so mismatched units count as different.
 */
using Rt_LayerStackManager.Interfaces;
using System.Collections.Generic;

namespace TeldeZa.Pcb.Comparison.Values;

internal class LsmMassValueComparer : IEqualityComparer<TLsmSdkMassValue>
{
    public bool Equals(TLsmSdkMassValue x, TLsmSdkMassValue y)
    {
        // Value is checked even when HasValue is false on both sides.
        return
            x.HasValue == y.HasValue &&
            x.Value == y.Value &&
            x.MassUnit == y.MassUnit;
    }

    public int GetHashCode(TLsmSdkMassValue obj)
    {
        return obj.GetHashCode();
    }
}
