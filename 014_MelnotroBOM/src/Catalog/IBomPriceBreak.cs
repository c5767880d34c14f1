/*
 * A quantity tier with its unit price, its price in the original currency, and a location.
 */
namespace Melnotro.BOM.Catalog
{
    public interface IBomPriceBreak
    {
        int Quantity { get; set; }
        double OriginalCurrencyUnitPrice { get; }
        double UnitPrice { get; set; }
        string Location { get; }
    }
}
