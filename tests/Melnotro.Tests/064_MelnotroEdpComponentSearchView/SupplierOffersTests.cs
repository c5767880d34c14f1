using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.SupplyChain.Views.Dto.SupplierParts;
using Melnotro.SupplyChain.Views.Services;
using Xunit;

namespace Melnotro.Tests.ComponentSearchView
{
    /// <summary>
    /// The supplier offers a manufacturer part shows (245's presentation, which 064's
    /// manufacturer parts use): the price at the order quantity, offers without a supplier part
    /// number left out when asked, in stock and cheapest first, and the summary.
    /// </summary>
    public class SupplierOffersTests
    {
        private static SupplierPart Offer(string supplier, string number, int stock, params (int quantity, decimal price)[] breaks) => new SupplierPart
        {
            SupplierName = supplier,
            SupplierPartNumber = number,
            AvailableQuantity = stock,
            Currency = "USD",
            PriceBreaks = breaks.Select(b => new PriceBreak { Quantity = b.quantity, Price = b.price }).ToList(),
        };

        [Fact]
        public void Offers_are_priced_at_the_order_quantity_and_the_cheapest_in_stock_comes_first()
        {
            var offers = new[]
            {
                Offer("A", "A-1", 5000, (1, 0.10m), (100, 0.05m), (1000, 0.02m)),
                Offer("B", "B-1", 10, (1, 0.01m)),
                Offer("C", "", 900, (1, 0.04m)),
                Offer("D", "D-1", 700, (1, 0.08m), (500, 0.03m)),
            };
            var options = new PresentationOptions { OrderQuantity = 500, ExcludeInvalidSpns = true };

            var shown = new SupplierLinksPresentationManager().GetPresentationAndSummary(offers, options, out var summary);

            Assert.Equal(new[] { "D", "A", "B" }, shown.Select(p => p.SupplierPart.SupplierName));
            Assert.Equal(new[] { 0.03, 0.05, 0.01 }, shown.Select(p => p.UnitPrice.Value.Amount));
            Assert.Equal(SupplierLinkAttentionLevel.Attention, shown[2].AttentionLevel);
            Assert.Equal(0.01, summary.UnitPrice.Value.Amount);
            Assert.Equal(5710, summary.TotalAvailableQuantity);
        }
    }
}
