/*
 * Past price breaks of one supplier component; PriceBreaks starts as an empty list rather than
 * null.
 */
using System.Collections.Generic;

namespace Melnotro.Alnevio.Dto
{
    public class HistoricalPrice
    {
        public HistoricalPrice()
        {
            PriceBreaks = new List<HistoricalPriceBreak>();    
        }
        public long SupplierComponentId { get; set; }
        public List<HistoricalPriceBreak> PriceBreaks { get; set; }
    }
}
