/*
 * Manufacturer component with an optional Confidence value, null when absent.
 */
namespace Melnotro.Alnevio.Dto
{
    public class AlternativeManufacturerComponent : ManufacturerComponent
    {
        public double? Confidence { get; set; }
    }
}
