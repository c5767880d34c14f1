namespace Melnotro.SupplyChain.Views.Dto.SupplierParts
{
    /// <summary>
    /// What a part's supplier links add up to: the unit price shown for it and the stock available
    /// from all of them (none when no link gives one).
    /// </summary>
    public class SummaryStatus
    {
        public MoneyValue? UnitPrice { get; set; }

        public long? TotalAvailableQuantity { get; set; }

        /// <summary>The smallest quantity any of the links sells (its first price break).</summary>
        public long? MinimalOrderQuantity { get; set; }

        /// <summary>The stock as shown: "-" without links, critical when none is in stock.</summary>
        public AttentionedValue TotalAvailableQuantityStatus => new AttentionedValue(
            TotalAvailableQuantity?.ToString() ?? "-", TotalAvailableQuantity > 0 ? AttentionLevel.Good : TotalAvailableQuantity == 0 ? AttentionLevel.Critical : AttentionLevel.Unknown);

        public AttentionedValue UnitPriceStatus => new AttentionedValue(
            UnitPrice.HasValue ? $"{UnitPrice.Value.Amount} {UnitPrice.Value.CurrencyCode}".Trim() : "-", UnitPrice.HasValue ? AttentionLevel.Neutral : AttentionLevel.Unknown);

        public AttentionedValue MinimalOrderQuantityStatus => new AttentionedValue(MinimalOrderQuantity?.ToString() ?? "-", AttentionLevel.Neutral);
    }
}
