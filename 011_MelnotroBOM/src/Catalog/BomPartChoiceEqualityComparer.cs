/*
 * Treats two part choices as the same offer when manufacturer, manufacturer part number, supplier
 * and supplier part number all match, ignoring case. Equals and GetHashCode map null strings to
 * empty ones in the same way, so they agree, and hashed sets and dictionaries can use this
 * comparer. Supplier position plays no part here, although the ordering comparer sorts by it.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.BOM.Catalog
{
    /// <summary>
    /// Part choices are the same offer when manufacturer, manufacturer part number, supplier and
    /// supplier part number match (ignoring case; a missing value counts as empty).
    /// </summary>
    public sealed class BomPartChoiceEqualityComparer : IEqualityComparer<IBomPartChoice>
    {
        private static readonly Lazy<BomPartChoiceEqualityComparer> DefaultComparer = new Lazy<BomPartChoiceEqualityComparer>(() => new BomPartChoiceEqualityComparer());

        private BomPartChoiceEqualityComparer()
        {
        }

        public static IEqualityComparer<IBomPartChoice> Default => DefaultComparer.Value;

        public bool Equals(IBomPartChoice x, IBomPartChoice y)
        {
            if (ReferenceEquals(x, y))
                return true;
            // A null is equal only to another null, which the reference check above has already
            // handled.
            if (x is null || y is null)
                return false;
            // A null and an empty string match, so a choice with no supplier part number equals
            // one with "".
            return Same(x.Manufacturer, y.Manufacturer) && Same(x.ManufacturerPartNo, y.ManufacturerPartNo)
                   && Same(x.Supplier, y.Supplier) && Same(x.SupplierPartNo, y.SupplierPartNo);
        }

        public int GetHashCode(IBomPartChoice obj)
        {
            if (obj is null)
                return 0;
            // Overflow from the multiplications wraps instead of throwing.
            unchecked
            {
                int hash = Hash(obj.Manufacturer);
                // Multiplying by 397 before each XOR makes the position of a field count, so
                // swapping the manufacturer and supplier values usually gives a different hash.
                hash = hash * 397 ^ Hash(obj.ManufacturerPartNo);
                hash = hash * 397 ^ Hash(obj.Supplier);
                return hash * 397 ^ Hash(obj.SupplierPartNo);
            }
        }

        private static bool Same(string x, string y) => string.Equals(x ?? string.Empty, y ?? string.Empty, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Uses the same null-to-empty rule and case handling as Same, so any two choices that
        /// Equals accepts get the same hash.
        /// </summary>
        private static int Hash(string value) => StringComparer.OrdinalIgnoreCase.GetHashCode(value ?? string.Empty);
    }
}
