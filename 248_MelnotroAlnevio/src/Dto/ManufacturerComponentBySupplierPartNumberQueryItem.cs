/*
 * Query key for a manufacturer component by supplier: supplier name plus supplier part number,
 * both tagged Required.
 */
using System.ComponentModel;

namespace Melnotro.Alnevio.Dto
{
    public class ManufacturerComponentBySupplierPartNumberQueryItem
    {
        [Category("Required")]
        [Description("Supplier name.")]
        public string SupplierName { get; set; }

        [Category("Required")]
        [Description("Supplier part number.")]
        public string SupplierPartNumber { get; set; }
    }
}
