/*
 * Holds one price break's minimum quantity, unit price, location name and currency name.
 */
namespace Melnotro.Alnevio.Dto
{
    public class CurrentPriceBreak
    {
        public int MinQuantity { get; set; }
        public decimal UnitPrice { get; set; }
        public string LocationName { get; set; }
        public string CurrencyName { get; set; }
    }
}
