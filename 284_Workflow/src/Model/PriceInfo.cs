/*
 * Pairs a unit price, kept as text, with its break quantity; SupplierSearchResult lists these
 * under UnitPrices.
 */
namespace Workflow.Model;

public class PriceInfo
{
    public string UnitPrice { get; set; }

    /// <summary>
    /// Quantity
    /// </summary>
    public int BreakQuantity { get; set; }
}
