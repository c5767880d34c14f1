/*
 * Supplies search sources for model search, using only the server provider's models search
 * sources. The sources are cached in a dictionary keyed by UniqueId, ignoring case. The cache is
 * rebuilt on the next lookup after a reset or server update sets it to null, or when the server's
 * aggregated source has a UniqueId the cache lacks. Virtual-source, service-info and
 * lifecycle-state operations throw NotSupportedException, and preloading does nothing.
 */
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSourceProviders;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.ComponentSearch.View.Utils;
using DevExpress.Mvvm.Native;
using System.Collections;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels;

/// <summary>
/// Поставщик источников поиска моделей - показывает только компонентные модели
/// Служит для поиска моделей для компонентов
/// </summary>
public sealed class ModelsSearchSourcesProvider : ISearchSourcesProvider
{
    public SearchMode Mode { get; private set; }

    public ModelsSearchSourcesProvider(
        IServerSearchSourceProvider serverSearchSourceProvider)
    {
        this.serverSearchSourceProvider = serverSearchSourceProvider;
    }

    public void ResetClientSources()
    {
        searchSources = null;
    }

    public void ResetAllSources(bool refreshData)
    {
        // The server memory cache and the local dictionary are cleared first, so the
        // GetSearchSources call below rebuilds from fresh data before each cache wrapper is fully
        // reset.
        serverSearchSourceProvider.ClearMemoryCache();
        searchSources = null;

        GetSearchSources()
            .OfType<ServerSearchSourceCacheWrapper>()
            .ToList().ForEach(source => source.Reset(ServerSearchSourceCacheWrapper.ResetMode.All));
    }

    public void OnServerFoldersUpdated(List<string> guids)
    {
        serverSearchSourceProvider.OnServerFoldersUpdated(guids);
    }

    public ICollection<ISearchSource> GetSearchSources()
    {
        // Returns the dictionary's Values view, so every call first runs the staleness check and
        // may trigger a rebuild.
        return GetSearchSourcesDictionary().Values;
    }

    public void StartPreloadServerSources()
    {
        // не делаем предзагрузку источников
    }

    public bool TryGetSource(string sourceId, out ISearchSource source)
    {
        return GetSearchSourcesDictionary().TryGetValue(sourceId, out source);
    }

    public bool IsModelsSearchSourcesProvider => true;

    public void UpdateServerSearchSource()
    {
        serverSearchSourceProvider.UpdateSearchSource();
        searchSources = null;
    }

    private IDictionary<string, ISearchSource> GetSearchSourcesDictionary()
    {
        var serverAggregation = serverSearchSourceProvider.GetSearchSource();

        if (serverAggregation != null)
        {
            // The condition is true only when a cache exists and lacks the key; with a null cache,
            // null == false is false and the rebuild is left to the line below. Example: cache
            // holds "a" and "b" and the aggregation's UniqueId is "c", so the cache is dropped and
            // requested again.
            if (searchSources?.ContainsKey(serverAggregation.UniqueId) == false)
            {
                // Заново проверили доступные источники поиска на сервере (они обновились или появились новые) - надо их запросить
                searchSources = null;
            }
        }

        // ToDictionary throws if two sources share a UniqueId, including ones that differ only in
        // letter case.
        searchSources ??= serverSearchSourceProvider.GetModelsSearchSources()
            .ToDictionary(source => source.UniqueId, source => source as ISearchSource, StringComparer.OrdinalIgnoreCase);
        return searchSources;
    }

    public void AddOrReplaceVirtualSource(ISearchSource source)
    {
        throw new NotSupportedException();
    }

    public void RemoveVirtualSource(string sourceId)
    {
        throw new NotSupportedException();
    }

    public void RefreshGenericServiceInfo()
    {
        throw new NotSupportedException();
    }

    public void RetrieveLifeCycleStates()
    {
        throw new NotSupportedException();
    }

    public bool CanEditServerData()
    {
        return serverSearchSourceProvider.IsDataEditingAllowed();
    }

    private readonly IServerSearchSourceProvider serverSearchSourceProvider;
    private IDictionary<string, ISearchSource> searchSources;
}
