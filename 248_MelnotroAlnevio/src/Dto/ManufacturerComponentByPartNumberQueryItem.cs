/*
 * Query key for a manufacturer component: manufacturer name plus manufacturer part number, both
 * tagged Required through the Category attribute.
 */
using System.ComponentModel;

namespace Melnotro.Alnevio.Dto
{
    public class ManufacturerComponentByPartNumberQueryItem
    {
        [Category("Required")]
        [Description("Manufacturer name.")]
        public string ManufacturerName { get; set; }
        
        [Category("Required")]
        [Description("Manufacturer part number.")]
        public string ManufacturerPartNumber { get; set; }
    }
}
