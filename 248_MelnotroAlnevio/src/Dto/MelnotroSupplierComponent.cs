/*
 * Supplier component extended with price breaks, stock items and an offer id. The constructor
 * starts both lists empty, so they are non-null until replaced.
 */
using System.Collections.Generic;

namespace Melnotro.Alnevio.Dto
{
    public class MelnotroSupplierComponent : SupplierComponent
    {
        public MelnotroSupplierComponent()
        {
            PriceBreaks = new List<CurrentPriceBreak>();
            StockItems = new List<StockItem>();
        }

        public List<CurrentPriceBreak> PriceBreaks { get; set; }
        
        public List<StockItem> StockItems { get; set; }

        public string OfferId { get; set; }
    }
}
