/*
 * Extends a search with selected attribute filters, a facet search mode and excluded item ids, and
 * takes its default options from SearchRequest.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Search;

using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto.AttrbiuteFilters;

public class FacetedSearchRequest : SearchRequest
{
    public IReadOnlyCollection<SelectedAttributeFilter> AttributeFilters { get; set; }
    public FacetsSearchMode FacetsSearchMode { get; set; }
    public IReadOnlyCollection<string>? ExcludedItemIds { get; set; }

    /// <summary>
    /// Copies references, so the clone shares Categories, AttributeFilters and the Filters object;
    /// properties not assigned here, such as Options, start from constructor defaults.
    /// </summary>
    public override object Clone() => new FacetedSearchRequest
    {
        SearchData = this.SearchData,
        Offset = this.Offset,
        Size = this.Size,
        Categories = this.Categories,
        AttributeFilters = this.AttributeFilters,
        Filters = this.Filters,
        SearchContext = this.SearchContext,
    };
}
