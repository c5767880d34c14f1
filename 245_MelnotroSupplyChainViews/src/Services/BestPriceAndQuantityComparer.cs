using System.Collections.Generic;
using Melnotro.SupplyChain.Views.Dto.SupplierParts;

namespace Melnotro.SupplyChain.Views.Services
{
    /// <summary>
    /// Orders supplier offers for the options' order quantity: those with the quantity in stock
    /// first, then by unit price (an offer without a price last), then by the larger stock.
    /// </summary>
    public class BestPriceAndQuantityComparer : IComparer<SupplierLinkPresentation>
    {
        private readonly PresentationOptions options;

        public BestPriceAndQuantityComparer(PresentationOptions options)
        {
            this.options = options ?? PresentationOptions.Default;
        }

        public int Compare(SupplierLinkPresentation x, SupplierLinkPresentation y)
        {
            if (ReferenceEquals(x, y)) return 0;
            if (x == null) return 1;
            if (y == null) return -1;

            long quantity = options.OrderQuantity ?? 1;
            int byStock = (y.AvailableQuantity >= quantity).CompareTo(x.AvailableQuantity >= quantity);
            if (byStock != 0) return byStock;

            int byPrice = (x.UnitPrice?.Amount ?? double.MaxValue).CompareTo(y.UnitPrice?.Amount ?? double.MaxValue);
            return byPrice != 0 ? byPrice : y.AvailableQuantity.CompareTo(x.AvailableQuantity);
        }
    }
}
