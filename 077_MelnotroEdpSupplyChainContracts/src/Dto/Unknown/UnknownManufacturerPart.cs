/*
 * Placeholder part with an empty manufacturer and part number, the fixed description "Unknown
 * part" and Unknown lifecycle status. Id stays null.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.Dto.Unknown
{
    public class UnknownManufacturerPart : ManufacturerPart
    {
        public UnknownManufacturerPart()
        {
            Manufacturer = string.Empty;
            PartNumber = string.Empty;
            Description = "Unknown part";
            LifecycleStatusId = ManufacturerLifecycleStatusId.Unknown;
        }
    }
}
