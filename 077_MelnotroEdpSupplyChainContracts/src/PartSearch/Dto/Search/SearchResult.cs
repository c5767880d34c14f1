namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Search;

using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

/// <summary>
/// Search result with the context and parameter groups used to continue the search.
/// </summary>
public class SearchResult : PartsResult
{
    public ISearchContext? SearchContext { get; set; }

    public IDictionary<string, IList<string>> ParameterGroups { get; set; }

    /// <summary>
    /// The found parts' data by part key (their offers from the other sources), when the search
    /// gives it; null otherwise.
    /// </summary>
    public Dictionary<ManufacturerPartKey, PartData> PartsData { get; set; }

    /// <summary>
    /// ParameterGroups stays null in the empty result.
    /// </summary>
    public static SearchResult CreateEmpty() =>
        new()
        {
            ManufacturerParts = new List<ManufacturerPart>(),
            TotalFound = 0,
        };
}
