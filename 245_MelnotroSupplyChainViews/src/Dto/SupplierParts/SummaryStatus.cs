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
    }
}
