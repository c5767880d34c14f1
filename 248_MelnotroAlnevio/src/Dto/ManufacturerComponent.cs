/*
 * A flat record of a manufacturer part: a long id, the maker, the part number, a description, and
 * URLs for the part and its image. ManufacturerComponentDetail extends it.
 */
namespace Melnotro.Alnevio.Dto
{
    public class ManufacturerComponent
    {
        public long ManufacturerComponentId { get; set; }
        public string ManufacturerName { get; set; }
        public string ManufacturerPartNumber { get; set; }
        public string Description { get; set; }
        public string ManufacturerPartURL { get; set; }
        public string ManufacturerPartImageURL { get; set; }
    }
}
