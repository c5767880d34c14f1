/*
 * One supplier's listing tied to a manufacturer component by its long id. It has a part number, a
 * detail URL, an optional update time and a packaging list.
 */
using System;
using System.Collections.Generic;
namespace Melnotro.Alnevio.Dto
{
    public class SupplierComponent
    {
        public long ManufacturerComponentId { get; set; }
        public string SupplierName { get; set; }
        public string SupplierPartNumber { get; set; }
        public string DetailUrl { get; set; }
        public DateTime? LastUpdated { get; set; }
        public List<string> Packaging { get; set; }
    }
}
