/*
 * Holds an unchangeable pair of a location name and a quantity, which the constructor sets once
 * and two getters read back; COM can see the class, but no class interface is generated for it.
 */
using System.Runtime.InteropServices;

namespace PartCatalog
{
    /// <summary>
    /// The stock of a supplier part at one location.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class StockItem
    {
        private readonly string locationName;
        private readonly double quantity;

        public StockItem(string argLocationName, double argQuantity)
        {
            locationName = argLocationName;
            quantity = argQuantity;
        }

        public string GetLocationName() => locationName;

        public double GetQuantity() => quantity;
    }
}
