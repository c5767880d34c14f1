namespace Melnotro.BOM.Catalog
{
    /// <summary>
    /// The unit price from a quantity on, in the BOM's currency and in the supplier's own; the
    /// original price is the unit price unless given.
    /// </summary>
    public sealed class BomPriceBreak : IBomPriceBreak
    {
        public BomPriceBreak()
        {
        }

        public BomPriceBreak(int quantity, double unitPrice, string location)
            : this(quantity, unitPrice, unitPrice, location)
        {
        }

        public BomPriceBreak(int quantity, double unitPrice, double originalCurrencyUnitPrice, string location)
        {
            Quantity = quantity;
            UnitPrice = unitPrice;
            OriginalCurrencyUnitPrice = originalCurrencyUnitPrice;
            Location = location;
        }

        public int Quantity { get; set; }

        public double OriginalCurrencyUnitPrice { get; }

        public double UnitPrice { get; set; }

        public string Location { get; }
    }
}
