using Melnotro.Edp.ComponentSearch.Interfaces.Dto;

namespace Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;

/// <summary>
/// A place components are searched in (a local library, a server, a virtual source): its id
/// unique among the sources, its name and kind, and its searches.
/// </summary>
public interface ISearchSource
{
    string UniqueId { get; }

    string Name { get; }

    SearchSourceType Type { get; }

    /// <summary>The library's or server's id.</summary>
    string Guid { get; }

    /// <summary>Whether the source counts the results of each filter value.</summary>
    bool IsFacetCountSupported { get; }

    /// <summary>The result columns shown by default.</summary>
    List<string> DefaultFields { get; }

    Task<ISearchResultEnumerator> SearchAsync(SearchRequest request);

    Task<ISearchResultEnumerator> SearchRevisionAsync(RevisionSearchRequest requestParameters);

    Task<ISearchResultEnumerator> SearchFootPrintRevisionAsync(FootPrintRevisionSearchRequest requestParameters);
}
