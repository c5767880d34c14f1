/*
 * Equality comparer matching suppliers by SupName. A null supplier equals nothing, not even
 * another null, and a null or empty name hashes to 0.
 */
using System.Collections.Generic;
using Melnotro.Alnevio.Dto;

namespace Melnotro.Alnevio.System
{
    public class SupplierComparer : IEqualityComparer<Supplier>
    {
        public bool Equals(Supplier x, Supplier y)
        {
            if (x == null || y == null) return false;

            return x.SupName == y.SupName;
        }

        public int GetHashCode(Supplier obj)
        {
            if (obj == null) return 0;
            if (string.IsNullOrEmpty(obj.SupName)) return 0;

            return obj.SupName.GetHashCode();
        }
    }
}
