/*
 * Two primitives are equal when DiffHelper.GetLayerHandle gives the same value for both. The hash
 * is built from that same value, so primitives on one layer hash alike and can be grouped by layer
 * in hashed collections.
 */
using System.Collections.Generic;
using TeldeZa.Helpers;
using RT_Comparison.Interfaces;

namespace TeldeZa.PcbObjectModel.Comparison.Equality
{
    internal class ObjectLayerComparer: IEqualityComparer<ICMP_Primitive>
    {
        public ObjectLayerComparer()
        {
        }

        public bool Equals(ICMP_Primitive x, ICMP_Primitive y)
        {
            return DiffHelper.GetLayerHandle(x) == DiffHelper.GetLayerHandle(y);
        }

        public int GetHashCode(ICMP_Primitive v)
        {
            return DiffHelper.GetLayerHandle(v).GetHashCode();
        }
    }
}
