/*
 * Search result that also returns the attribute filters available for faceting and a count per
 * category key.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Search;

using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto.AttrbiuteFilters;

public class FacetedSearchResult : SearchResult
{
    public IList<AttributeFilter>? AttributeFilters { get; set; }

    public IDictionary<string, int>? CategoriesCounts { get; set; }
}
