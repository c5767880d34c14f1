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

    Task<ISearchResultEnumerator> SearchAsync(SearchRequest request);

    Task<ISearchResultEnumerator> SearchRevisionAsync(RevisionSearchRequest requestParameters);

    Task<ISearchResultEnumerator> SearchFootPrintRevisionAsync(FootPrintRevisionSearchRequest requestParameters);
}
