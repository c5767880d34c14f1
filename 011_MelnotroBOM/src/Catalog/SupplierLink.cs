/*
 * An immutable supplier link whose equality and hash ignore the index and compare supplier name
 * and part number without regard to case.
 */
using System;

namespace Melnotro.BOM.Catalog
{
    internal sealed class SupplierLink : IBomSupplierLink, IEquatable<IBomSupplierLink>
    {
        public SupplierLink(int index, string supplierName, string supplierPartNumber)
        {
            Index = index;
            SupplierName = supplierName;
            SupplierPartNumber = supplierPartNumber;
        }

        public int Index { get; }

        public string SupplierName { get; }

        public string SupplierPartNumber { get; }

        public bool Equals(IBomSupplierLink other)
        {
            // The index is left out, so the same supplier part found at two different parameter
            // indices counts as equal.
            return string.Equals(SupplierName, other.SupplierName, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(SupplierPartNumber, other.SupplierPartNumber, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            return obj is IBomSupplierLink && Equals((IBomSupplierLink)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Uses the same case-insensitive comparer as Equals, so "ABC" and "abc" hash
                // alike, which keeps hashing consistent with equality. A null string contributes
                // 0.
                var hashCode = (SupplierName != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(SupplierName) : 0);
                // The multiply by 397 before the XOR makes swapping name and part number usually
                // change the hash.
                hashCode = (hashCode*397) ^ (SupplierPartNumber != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(SupplierPartNumber) : 0);
                return hashCode;
            }
        }
    }
}
