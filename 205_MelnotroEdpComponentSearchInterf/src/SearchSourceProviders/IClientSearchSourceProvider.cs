using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;

namespace Melnotro.Edp.ComponentSearch.Interfaces.SearchSourceProviders;

/// <summary>
/// Gives the sources of the host's installed (local) libraries; the cache is dropped, and the
/// libraries optionally refreshed, on request.
/// </summary>
public interface IClientSearchSourceProvider
{
    IEnumerable<ISearchSource> GetSearchSources();

    void ClearMemoryCache(bool refreshData);
}
