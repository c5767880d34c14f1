/*
 * One price break: an integer break quantity, a decimal price, and location and currency as
 * strings.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData
{
    public class PriceItem
    {
        public int BreakQuantity { get; set; }

        public decimal Price { get; set; }

        public string Location { get; set; }

        public string Currency { get; set; }
    }
}
