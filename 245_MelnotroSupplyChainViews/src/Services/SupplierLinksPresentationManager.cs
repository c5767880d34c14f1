/*
 * Turns a part's supplier offers into sorted presentation rows and a summary. GetPresentation
 * picks each offer's price break for the order quantity, optionally drops offers without a part
 * number, then puts offers with enough stock first and cheaper ones before dearer ones.
 * GetSummaryStatus reads those rows for the lowest price, total stock and smallest break quantity,
 * and GetPresentationAndSummary runs both in that order.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.SupplyChain.Views.Dto.SupplierParts;

namespace Melnotro.SupplyChain.Views.Services
{
    /// <summary>
    /// Orders a part's supplier offers for display: each offer's price break for the order
    /// quantity, offers without a part number left out when asked, the cheapest in stock first;
    /// the summary holds the lowest unit price and the stock of all offers.
    /// </summary>
    public class SupplierLinksPresentationManager : ISupplierLinksPresentationManager
    {
        public IList<SupplierLinkPresentation> GetPresentation(IEnumerable<SupplierPart> supplierLinks, PresentationOptions options)
        {
            // Missing options fall back to the defaults, and a missing order quantity counts as 1.
            options ??= PresentationOptions.Default;
            int quantity = options.OrderQuantity ?? 1;
            // The sort is stable: offers with enough stock for the quantity come first, then rows
            // go from lowest unit price up, and offers without a price go last within their group.
            return (supplierLinks ?? Enumerable.Empty<SupplierPart>())
                .Where(link => !options.ExcludeInvalidSpns || !string.IsNullOrEmpty(link.SupplierPartNumber))
                .Select(link => Present(link, quantity, options.TargetCurrency))
                .OrderBy(p => p.AvailableQuantity >= quantity ? 0 : 1)
                .ThenBy(p => p.UnitPrice?.Amount ?? double.MaxValue)
                .ToList();
        }

        public SummaryStatus GetSummaryStatus(IEnumerable<SupplierLinkPresentation> presentation, PresentationOptions options)
        {
            var list = presentation.ToList();
            // The row with the lowest priced unit price gives the summary's price; with no priced
            // rows, it is null.
            var cheapest = list.Where(p => p.UnitPrice.HasValue).OrderBy(p => p.UnitPrice.Value.Amount).FirstOrDefault();
            return new SummaryStatus
            {
                UnitPrice = cheapest?.UnitPrice,
                TotalAvailableQuantity = list.Count == 0 ? (long?)null : list.Sum(p => p.AvailableQuantity),
                MinimalOrderQuantity = list.SelectMany(p => p.SupplierPart?.PriceBreaks ?? new List<PriceBreak>()).Select(b => (long?)b.Quantity).Min()
            };
        }

        public IList<SupplierLinkPresentation> GetPresentationAndSummary(IEnumerable<SupplierPart> supplierLinks, PresentationOptions options, out SummaryStatus summary)
        {
            var presentation = GetPresentation(supplierLinks, options);
            summary = GetSummaryStatus(presentation, options);
            return presentation;
        }

        private static SupplierLinkPresentation Present(SupplierPart link, int quantity, string targetCurrency)
        {
            // The break of the largest quantity not above the order quantity; below all breaks, the first.
            var breaks = (link.PriceBreaks ?? new List<PriceBreak>())
                .Where(b => string.IsNullOrEmpty(targetCurrency) || string.Equals(b.Currency ?? link.Currency, targetCurrency, System.StringComparison.OrdinalIgnoreCase))
                .OrderBy(b => b.Quantity).ToList();
            // Example: breaks at 1, 10 and 100 with quantity 25 pick 10. Quantity 0 matches none,
            // so 1 is used. No breaks leave the price null.
            var priceBreak = breaks.LastOrDefault(b => b.Quantity <= quantity) ?? breaks.FirstOrDefault();
            return new SupplierLinkPresentation
            {
                SupplierPart = link,
                UnitPrice = priceBreak == null ? null : new MoneyValue(priceBreak.Price, priceBreak.Currency ?? link.Currency),
                AvailableQuantity = link.AvailableQuantity,
                AttentionLevel = link.AvailableQuantity >= quantity ? SupplierLinkAttentionLevel.Good
                    : link.AvailableQuantity > 0 ? SupplierLinkAttentionLevel.Attention : SupplierLinkAttentionLevel.Critical
            };
        }
    }
}
