using System.Runtime.InteropServices;

namespace PartCatalog
{
    /// <summary>
    /// A price break of a supplier part: the price from a quantity on.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PriceItem
    {
        private readonly int breakQuantity;
        private readonly double price;

        public PriceItem(int argBreakQuantity, double argPrice)
        {
            breakQuantity = argBreakQuantity;
            price = argPrice;
        }

        public int GetBreakQuantity() => breakQuantity;

        public double GetPrice() => price;
    }
}
