/*
 * Stock at one location. Quantity is a decimal, LeadTime is free text, and ValidDate may be null.
 */
using System;
namespace Melnotro.Alnevio.Dto
{
    public class StockItem
    {
        public string LocationName { get; set; }
        public decimal Quantity { get; set; }
        public string LeadTime { get; set; }
        public DateTime? ValidDate { get; set; }
    }
}
