/*
 * Describes a suggested substitute part with its compatibility rating, image and page links.
 */
using Newtonsoft.Json;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.Common;

public class PartAlternative
{
    public string Id { get; set; }

    public string ManufacturerName { get; set; }

    public string Mpn { get; set; }

    public double CompatibilityRating { get; set; }

    public string ImageUrl { get; set; }

    public string PartPageUrl { get; set; }

    /// <summary>
    /// Left out of the JSON when null.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public string Description { get; set; }
}
