/*
 * Current price breaks of one supplier component; the constructor starts PriceBreaks as an empty
 * list, never null.
 */
using System.Collections.Generic;

namespace Melnotro.Alnevio.Dto
{
    public class CurrentPrice
    {
        public CurrentPrice()
        {
            PriceBreaks = new List<CurrentPriceBreak>();    
        }
        public long SupplierComponentId { get; set; }
        public bool IsRealtime { get; set; }
        public List<CurrentPriceBreak> PriceBreaks { get; set; }
    }
}
