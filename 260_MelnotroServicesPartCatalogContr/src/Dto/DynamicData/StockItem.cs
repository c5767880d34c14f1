/*
 * The quantity in stock at one named location, as a decimal.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData
{
    public class StockItem
    {
        public string LocationName { get; set; }

        public decimal Quantity { get; set; }
    }
}
