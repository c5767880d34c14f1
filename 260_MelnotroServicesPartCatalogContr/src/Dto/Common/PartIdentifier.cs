/*
 * Locates a part by part source GUID and ID, or by MPN and manufacturer.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.Common;

public class PartIdentifier
{
    public string PartSourceGuid { get; set; }

    public string PartId { get; set; }

    public string Mpn { get; set; }

    public string ManufacturerName { get; set; }
}
