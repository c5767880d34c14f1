using System;
using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.Contracts.PlmPartSyncService
{
    /// <summary>
    /// A manufacturer part sent to a PLM instance, with its suppliers.
    /// </summary>
    public class DTOPlmPart
    {
        public string ManufacturerName { get; set; }
        public string MPN { get; set; }
        public DateTime LastSyncTime { get; set; }
        public Dictionary<string, string> Parameters { get; set; }
        public IEnumerable<DTOSupplierItem> Suppliers { get; set; }
    }

    public class DTOSupplierItem
    {
        public string Name { get; set; }
        public string Sku { get; set; }
        public string Currency { get; set; }
        public string Url { get; set; }
        public string LastUpdated { get; set; }
        public DateTime LastUpdatedAt { get; set; }
        public Dictionary<string, string> Parameters { get; set; }
        public IEnumerable<DTOStockItem> StockItems { get; set; }
        public IEnumerable<DTOPriceItem> PriceItems { get; set; }
    }

    public class DTOStockItem
    {
        public string LocationName { get; set; }
        public decimal Quantity { get; set; }
    }

    public class DTOPriceItem
    {
        public decimal Price { get; set; }
        public int BreakQuantity { get; set; }
    }

    /// <summary>
    /// A part the PLM instance holds, and when it was last synchronized.
    /// </summary>
    public class DTOPlmPartTimestamp
    {
        public string ManufacturerName { get; set; }
        public string MPN { get; set; }
        public DateTime SyncTimestamp { get; set; }
    }

    /// <summary>
    /// The outcome for one part of an upload or removal.
    /// </summary>
    public class DTOPlmPartResult
    {
        public string ManufacturerName { get; set; }
        public string MPN { get; set; }
        public bool Success { get; set; }
        public string Message { get; set; }
    }
}
