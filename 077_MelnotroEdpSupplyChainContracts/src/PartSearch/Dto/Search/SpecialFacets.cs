namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Search;

/// <summary>
/// Query texts that ask a faceted search for a facet's values instead of parts.
/// </summary>
public class SpecialFacets
{
    /// <summary>
    /// The query that asks for the manufacturers' filter alone: no parts, the excluded ids taken as
    /// the manufacturers.
    /// </summary>
    public string ManufacturerFilterSentinel { get; set; } = "_ManufacturerFilter";
}
