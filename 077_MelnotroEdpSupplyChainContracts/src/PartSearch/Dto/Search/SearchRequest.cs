/*
 * Describes a text search with paging by Offset and Size, category ids, filters and a search
 * context, and adds manufacturer parameters and documents to the default options.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Search;

using System.Collections.Generic;

public class SearchRequest : RequestBase, System.ICloneable
{
    /// <summary>
    /// Runs after the base constructor has filled Options, so a new request never has null Filters.
    /// </summary>
    public SearchRequest() => this.Filters = new SearchFilters();

    public string? SearchData { get; set; }

    public int Offset { get; set; }

    public int Size { get; set; }

    public IReadOnlyCollection<int>? Categories { get; set; }

    public SearchFilters Filters { get; set; }

    public ISearchContext? SearchContext { get; set; }

    public bool ExactMatch { get; set; }

    public SpecialFacets SpecialFacets { get; set; } = new SpecialFacets();

    protected override ISet<string> GetDefaultOptions()
    {
        var options = base.GetDefaultOptions();
        options.Add(Dto.Options.IncludeManufacturParameters);
        options.Add(Dto.Options.IncludeManufacturDocuments);
        return options;
    }

    /// <summary>
    /// The new request holds the same Filters, Categories and SearchContext objects as this one, so
    /// changing the clone's Filters changes the original's too.
    /// </summary>
    public virtual object Clone() => new SearchRequest
    {
        SearchData = this.SearchData,
        Offset = this.Offset,
        Size = this.Size,
        Categories = this.Categories,
        Filters = this.Filters,
        SearchContext = this.SearchContext,
    };
}
