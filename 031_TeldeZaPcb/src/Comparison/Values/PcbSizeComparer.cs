/*
 * Compares integer coordinate sizes within the tolerance that MathHelper applies for the context's
 * length unit, so values that differ below that unit's resolution count as equal.
 */
using TeldeZa.Helpers;
using TeldeZa.Pcb.Context;
using System.Collections.Generic;

namespace TeldeZa.Pcb.Comparison.Values
{
    internal class PcbSizeComparer : IEqualityComparer<int>
    {
        private readonly IPcbComparisonContext context;

        public PcbSizeComparer(IPcbComparisonContext context)
        {
            this.context = context;
        }

        public bool Equals(int size1, int size2)
        {
            return MathHelper.CoordValuesEqual(size1, size2, context.LengthUnit);
        }

        public int GetHashCode(int obj)
        {
            return obj.GetHashCode();
        }
    }
}
