/*
 * Presents an existing search source as a find-similar source. Every search call goes straight to
 * the origin, and the identity is derived from the origin's id. When sources reload, Recreate
 * wraps the new origin and carries over the root category and the component name.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.FindSimilarComponents;

/// <summary>
/// The virtual source of a find-similar search: the component's source searched under one root
/// category; made again over the origin source when the sources are reloaded.
/// </summary>
internal sealed class SimilarComponentsSearchSource : ISimilarSearchSource
{
    private readonly ISearchSource origin;
    private readonly string componentName;

    public SimilarComponentsSearchSource(ISearchSource origin, CategoryValue rootCategory, string componentName)
    {
        this.origin = origin;
        this.componentName = componentName;
        RootCategory = rootCategory;
        // Fixed at construction: an origin id of "lib1" gives "SimilarSearch:lib1", and Guid
        // returns this same string.
        UniqueId = "SimilarSearch:" + origin?.UniqueId;
    }

    public string UniqueId { get; }

    public string Guid => UniqueId;

    /// <summary>
    /// A component named R1 gives "Similar to R1".
    /// </summary>
    public string Name => $"Similar to {componentName}";

    public SearchSourceType Type => SearchSourceType.FindSimilarComponents;

    /// <summary>
    /// A null origin yields an empty field list, no facet counts and the Unknown origin type, but
    /// the search methods below call the origin directly and need it to be non-null.
    /// </summary>
    public List<string> DefaultFields => origin?.DefaultFields ?? new List<string>();

    public bool IsFacetCountSupported => origin?.IsFacetCountSupported ?? false;

    public CategoryValue RootCategory { get; }

    public SearchSourceType OriginSourceType => origin?.Type ?? SearchSourceType.Unknown;

    public string OriginSourceUniqueId => origin?.UniqueId;

    /// <summary>
    /// Only the origin changes, so the new wrapper's UniqueId follows the new origin's id while the
    /// category and name stay.
    /// </summary>
    public ISearchSourceWrapper Recreate(ISearchSource originSource) => new SimilarComponentsSearchSource(originSource, RootCategory, componentName);

    public Task<ISearchResultEnumerator> SearchAsync(SearchRequest request) => origin.SearchAsync(request);

    public Task<ISearchResultEnumerator> SearchRevisionAsync(RevisionSearchRequest requestParameters) => origin.SearchRevisionAsync(requestParameters);

    public Task<ISearchResultEnumerator> SearchFootPrintRevisionAsync(FootPrintRevisionSearchRequest requestParameters)
        => origin.SearchFootPrintRevisionAsync(requestParameters);
}
