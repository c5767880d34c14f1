namespace Melnotro.Edp.Search.Common.View.ViewModels.Common.Dto;

using Melnotro.SupplyChain.Views;

/// <summary>
/// A part's supply summary: its unit price, and its stock, price and minimal order quantity as shown.
/// </summary>
public class SupplySummaryDto
{
    public decimal? UnitPrice { get; set; }

    public AttentionedValue StockStatus { get; set; }

    public AttentionedValue UnitPriceStatus { get; set; }

    public AttentionedValue MinimalOrderQuantity { get; set; }
}
