using System;
using System.Collections.Generic;

namespace Melnotro.BOM.Catalog
{
    /// <summary>
    /// Price breaks are equal when their quantity, price in the supplier's own currency and location
    /// are; the converted unit price is left out, so a change of the BOM's currency does not count.
    /// </summary>
    public sealed class BomPriceBreakOriginalContentComparer : IEqualityComparer<IBomPriceBreak>
    {
        public static IEqualityComparer<IBomPriceBreak> Instance { get; } = new BomPriceBreakOriginalContentComparer();

        private BomPriceBreakOriginalContentComparer()
        {
        }

        public bool Equals(IBomPriceBreak x, IBomPriceBreak y)
        {
            if (ReferenceEquals(x, y))
                return true;
            if (x is null || y is null)
                return false;
            return x.Quantity == y.Quantity
                   && x.OriginalCurrencyUnitPrice.Equals(y.OriginalCurrencyUnitPrice)
                   && string.Equals(x.Location, y.Location, StringComparison.Ordinal);
        }

        public int GetHashCode(IBomPriceBreak obj) =>
            obj is null ? 0 : unchecked(obj.Quantity * 397 ^ obj.OriginalCurrencyUnitPrice.GetHashCode());
    }
}
