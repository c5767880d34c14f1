/*
 * One supplier offer for a custom part: identity, link, currency, parameters, price tiers and
 * stock.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.CustomParts;

public class CustomPartSupplier
{
    public string Name { get; set; }

    public string Sku { get; set; }

    public string Url { get; set; }

    /// <summary>
    /// Update time is kept both as free text and as an optional DateTime.
    /// </summary>
    public string LastUpdated { get; set; }

    public DateTime? LastUpdatedAt { get; set; }

    public string Currency { get; set; }

    public IReadOnlyList<KeyValuePair<string, string>> Parameters { get; set; }

    public IEnumerable<CustomPartPriceItem> PriceItems { get; set; }

    public IEnumerable<CustomPartStockItem> StockItems { get; set; }
}
