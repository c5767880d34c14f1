/*
 * Stock quantity at one named location, as a decimal.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.CustomParts;

public class CustomPartStockItem
{
    public string LocationName { get; set; }

    public decimal Quantity { get; set; }
}
