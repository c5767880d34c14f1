/*
 * Best-order prices, quantity and currency for a supplier part, with an attention level per metric
 * and a best flag.
 */
using Melnotro.Services.PartCatalog.Contracts.Dto.Common;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData;

public class SupplierPartMetrics
{
    public decimal? BestOrderTotalUsdPrice { get; set; }

    /// <summary>
    /// USD total times quantity, null if either is null: 2.5 and 100 give 250.
    /// </summary>
    public decimal? BestOrderTotalPrice => BestOrderTotalUsdPrice * BestOrderQuantity;

    public decimal? BestOrderUnitPrice { get; set; }

    public int? BestOrderQuantity { get; set; }

    public string BestOrderCurrency { get; set; }

    public AttentionLevel Status { get; set; }

    public AttentionLevel LastUpdatedStatus { get; set; }

    public AttentionLevel UnitPriceStatus { get; set; }

    public AttentionLevel StockStatus { get; set; }

    public AttentionLevel BestOrderTotalPriceStatus { get; set; }

    public bool IsBest { get; set; }
}
