/*
 * Orders part choices by supplier position, and then by manufacturer, manufacturer part number and
 * supplier, all compared ordinally and ignoring case. A single shared instance is created lazily
 * and handed out through Default.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.BOM.Catalog
{
    /// <summary>
    /// Orders part choices by their supplier position, then by manufacturer, manufacturer part
    /// number and supplier (ignoring case).
    /// </summary>
    public sealed class BomPartChoiceComparer : IComparer<IBomPartChoice>
    {
        /// <summary>
        /// Built on first use of Default and shared afterwards; the comparer holds no state, so one
        /// instance serves every sort.
        /// </summary>
        private static readonly Lazy<BomPartChoiceComparer> DefaultComparer = new Lazy<BomPartChoiceComparer>(() => new BomPartChoiceComparer());

        private BomPartChoiceComparer()
        {
        }

        public static IComparer<IBomPartChoice> Default => DefaultComparer.Value;

        public int Compare(IBomPartChoice x, IBomPartChoice y)
        {
            // Null sorts before any choice, and two nulls are equal through the reference check.
            if (ReferenceEquals(x, y))
                return 0;
            if (x is null)
                return -1;
            if (y is null)
                return 1;

            // The lower position comes first, so for positions 1 and 2 the result is negative;
            // text only breaks a tie in position.
            int result = x.SupplierPosition.CompareTo(y.SupplierPosition);
            if (result == 0)
                result = StringComparer.OrdinalIgnoreCase.Compare(x.Manufacturer, y.Manufacturer);
            if (result == 0)
                result = StringComparer.OrdinalIgnoreCase.Compare(x.ManufacturerPartNo, y.ManufacturerPartNo);
            if (result == 0)
                result = StringComparer.OrdinalIgnoreCase.Compare(x.Supplier, y.Supplier);
            return result;
        }
    }
}
