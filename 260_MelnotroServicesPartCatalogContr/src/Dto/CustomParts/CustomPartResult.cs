/*
 * Per-part outcome of a custom part operation, keyed by manufacturer and MPN.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.CustomParts;

public class CustomPartResult
{
    public string ManufacturerName { get; set; }

    public string MPN { get; set; }

    public bool Success { get; set; }

    public string Message { get; set; }
}
