/*
 * Custom part extended with the name and GUID of its source.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.CustomParts;

public class CustomPartWithPartSource : CustomPart
{
    public string PartSourceName { get; set; }

    public string PartSourceGuid { get; set; }
}
