namespace Melnotro.Edp.SupplyChain.Contracts.Dto.Alternatives;

/// <summary>
/// A part that can replace another: its id, manufacturer and part number, description, the pages
/// of its details and image, and how sure the catalogue is of it (0 to 1).
/// </summary>
public class AlternativePart
{
    public string Id { get; set; }

    public string Manufacturer { get; set; }

    public string PartNumber { get; set; }

    public string Description { get; set; }

    public string DetailsUrl { get; set; }

    public string ImageUrl { get; set; }

    public double ConfidenceRate { get; set; }
}
