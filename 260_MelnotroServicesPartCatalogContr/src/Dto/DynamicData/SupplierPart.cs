/*
 * One supplier's offer: supplier name, SKU, offer id, URL and currency, with its price breaks,
 * stock by location, packaging, metrics and custom pricing status. AvailableQuantity is an int of
 * its own while StockItems quantities are decimals, and nothing here derives one from the other.
 */
using System;
using System.Collections.Generic;
using Melnotro.Services.PartCatalog.Contracts.Dto.Common;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData
{
    /// <summary>
    /// A supplier's offer for a manufacturer part: price breaks, stock and how current they are.
    /// </summary>
    public class SupplierPart
    {
        public string SupplierName { get; set; }

        public string Sku { get; set; }

        public string OfferId { get; set; }

        public string Currency { get; set; }

        public string SupplierUrl { get; set; }

        /// <summary>
        /// A nullable time kept apart from the LastUpdated string; nothing links the two.
        /// </summary>
        public DateTime? LastUpdatedAt { get; set; }

        public string LastUpdated { get; set; }

        public List<PriceItem> PriceItems { get; set; }

        public List<StockItem> StockItems { get; set; }

        public int AvailableQuantity { get; set; }

        public List<string> Packaging { get; set; }

        public SupplierPartMetrics Metrics { get; set; }

        public CustomPricingStatus CustomPricingStatus { get; set; }
    }
}
