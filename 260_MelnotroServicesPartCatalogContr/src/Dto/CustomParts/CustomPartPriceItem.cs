/*
 * One price paired with the break quantity it belongs to.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.CustomParts;

public class CustomPartPriceItem
{
    public decimal Price { get; set; }

    public int BreakQuantity { get; set; }
}
