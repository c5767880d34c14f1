/*
 * Carries ManufacturerComponent's id, maker and part number fields, but does not inherit from it.
 */
namespace Melnotro.Alnevio.Dto
{
    public class PartNumberSuggestion
    {
        public long ManufacturerComponentId { get; set; }
        public string ManufacturerName { get; set; }
        public string ManufacturerPartNumber { get; set; }
    }
}
