/*
 * Two nullable doubles are equal when both presence and stored number match. Value is compared
 * even when neither side has a value.
 */
using Rt_LayerStackManager.Interfaces;
using System.Collections.Generic;

namespace TeldeZa.Pcb.Comparison.Values;

internal class LsmNullableDoubleComparer : IEqualityComparer<TLsmSdkNullableDouble>
{
    public bool Equals(TLsmSdkNullableDouble x, TLsmSdkNullableDouble y)
    {
        return
            x.HasValue == y.HasValue &&
            x.Value == y.Value;
    }

    public int GetHashCode(TLsmSdkNullableDouble obj)
    {
        return obj.GetHashCode();
    }
}
