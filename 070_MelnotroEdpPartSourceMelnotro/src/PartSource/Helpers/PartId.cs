using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSource.Melnotro.PartSource.Helpers;

/// <summary>
/// A manufacturer part's identity: the source's id, its part number and manufacturer.
/// </summary>
public class PartId
{
    public string Id { get; set; }

    public string Mpn { get; set; }

    public string ManufacturerName { get; set; }

    public static PartId FromPart(ManufacturerPart part) => new PartId
    {
        Id = part.Id,
        Mpn = part.PartNumber,
        ManufacturerName = part.Manufacturer,
    };
}
