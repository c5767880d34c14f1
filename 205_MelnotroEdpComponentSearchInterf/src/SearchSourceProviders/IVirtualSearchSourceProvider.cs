using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;

namespace Melnotro.Edp.ComponentSearch.Interfaces.SearchSourceProviders;

/// <summary>
/// Keeps the sources made in memory (by unique id); wrappers among them are made again over the
/// current real sources.
/// </summary>
public interface IVirtualSearchSourceProvider
{
    IEnumerable<ISearchSource> GetSearchSources(List<ISearchSource> realSources);

    void AddOrReplaceSource(ISearchSource source);

    void Remove(string uniqueId);

    void ClearMemoryCache(bool refreshData);
}
