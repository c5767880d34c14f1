/*
 * One historical price entry: date range, minimum quantity, unit price, currency and location,
 * each of which may be absent.
 */
using System;

namespace Melnotro.Alnevio.Dto
{
    public class HistoricalPriceBreak
    {
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public int? MinQuantity { get; set; }
        public decimal? UnitPrice { get; set; }
        public string CurrencyName { get; set; }
        public string LocationName { get; set; }
    }
}
