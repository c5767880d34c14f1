using System.Runtime.InteropServices;
using RT_Catalog2;

namespace PartCatalog
{
    /// <summary>
    /// A supplier part of a manufacturer part: the supplier, its stock keeping unit, currency and
    /// page, the quantity available, when it was last updated (as text and as an OLE date, 0 when
    /// unknown), its price breaks and its stock per location.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class SupplierComponent3 : ISupplierComponent
    {
        private readonly string supplierName;
        private readonly string sku;
        private readonly string currency;
        private readonly string supplierUrl;
        private readonly int availableQuantity;
        private readonly string lastUpdated;
        private readonly double lastUpdatedAt;
        private readonly PriceItemList priceItemList = new PriceItemList();
        private readonly StockItemList stockItemList = new StockItemList();

        public SupplierComponent3(string argSupplierName, string argSku, string argCurrency, string argSupplierUrl, int argAvailableQuantity, string argLastUpdated, double argLastUpdatedAt)
        {
            supplierName = argSupplierName;
            sku = argSku;
            currency = argCurrency;
            supplierUrl = argSupplierUrl;
            availableQuantity = argAvailableQuantity;
            lastUpdated = argLastUpdated;
            lastUpdatedAt = argLastUpdatedAt;
        }

        public string GetSupplierName() => supplierName;

        public string GetSKU() => sku;

        public string GetCurrency() => currency;

        public string GetSupplierURL() => supplierUrl;

        public int GetAvailableQuantity() => availableQuantity;

        public string GetLastUpdated() => lastUpdated;

        public double GetLastUpdatedAt() => lastUpdatedAt;

        public PriceItemList GetPriceItemList() => priceItemList;

        public StockItemList GetStockItemList() => stockItemList;
    }
}
