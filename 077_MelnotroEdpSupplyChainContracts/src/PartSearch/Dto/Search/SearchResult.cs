namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Search;

using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

/// <summary>
/// Search result with the context and parameter groups used to continue the search.
/// </summary>
public class SearchResult : PartsResult
{
    public ISearchContext? SearchContext { get; set; }

    public IDictionary<string, IList<string>> ParameterGroups { get; set; }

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
