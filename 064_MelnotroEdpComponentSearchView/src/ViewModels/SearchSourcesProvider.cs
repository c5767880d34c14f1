/*
 * Merges search sources from the server, client, global-libraries, simulation-directory and
 * virtual providers into one dictionary keyed by UniqueId, ignoring case. The dictionary is built
 * on first read and cached in searchSources. The reset and update methods clear provider caches
 * and set that field to null so the next read rebuilds it. Each rebuild wraps the server source in
 * a new ServerSearchSourceCacheWrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Edp.ComponentSearch.Interfaces.Generics;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSourceProviders;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.ComponentSearch.View.Utils;
using DevExpress.Mvvm.Native;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels;

public sealed class SearchSourcesProvider : ISearchSourcesProvider
{
    private readonly IClientSearchSourceProvider clientSearchSourceProvider;
    private readonly IServerSearchSourceProvider serverSearchSourceProvider;
    private readonly IVirtualSearchSourceProvider virtualSearchSourceProvider;
    private readonly IGlobalLibrariesSearchSourceProvider globalLibrariesSearchSourceProvider;
    private readonly IGenericComponentsInternalService genericComponentsInternalService;
    private readonly ISimulationDirectorySearchSourceProvider simulationDirectorySearchSourceProvider;
    /// <summary>
    /// Null means stale; GetSearchSourcesDictionary rebuilds it on the next read.
    /// </summary>
    private IDictionary<string, ISearchSource> searchSources;

    public SearchSourcesProvider(
        IServerSearchSourceProvider serverSearchSourceProvider,
        IClientSearchSourceProvider clientSearchSourceProvider,
        IVirtualSearchSourceProvider virtualSearchSourceProvider,
        IGlobalLibrariesSearchSourceProvider globalLibrariesSearchSourceProvider,
        IGenericComponentsInternalService genericComponentsInternalService,
        ISimulationDirectorySearchSourceProvider simulationDirectorySearchSourceProvider)
    {
        this.serverSearchSourceProvider = serverSearchSourceProvider;
        this.clientSearchSourceProvider = clientSearchSourceProvider;
        this.virtualSearchSourceProvider = virtualSearchSourceProvider;
        this.globalLibrariesSearchSourceProvider = globalLibrariesSearchSourceProvider;
        this.genericComponentsInternalService = genericComponentsInternalService;
        this.simulationDirectorySearchSourceProvider = simulationDirectorySearchSourceProvider;
    }

    public void ResetClientSources()
    {
        // Only the client cache is cleared, but nulling the map still rebuilds every source,
        // including fresh server wrappers.
        clientSearchSourceProvider.ClearMemoryCache(false);
        searchSources = null;
    }

    public void ResetAllSources(bool refreshData)
    {
        serverSearchSourceProvider.ClearMemoryCache();
        globalLibrariesSearchSourceProvider.ClearMemoryCache();
        clientSearchSourceProvider.ClearMemoryCache(refreshData);
        virtualSearchSourceProvider.ClearMemoryCache(false);
        searchSources = null;

        // Reading here rebuilds the map at once, so the reset reaches the newly created wrappers
        // rather than discarded ones.
        GetSearchSources().OfType<ServerSearchSourceCacheWrapper>().ToList().ForEach(source => source.Reset(ServerSearchSourceCacheWrapper.ResetMode.All));
    }

    public void OnServerFoldersUpdated(List<string> guids)
    {
        serverSearchSourceProvider.OnServerFoldersUpdated(guids);
        globalLibrariesSearchSourceProvider.OnServerFoldersUpdated(guids);
    }

    public ICollection<ISearchSource> GetSearchSources()
    {
        return GetSearchSourcesDictionary().Values;
    }

    public void StartPreloadServerSources()
    {
        // Each preload runs on its own and this method returns before they finish.
        // PreloadServerSourceAsync swallows their failures.
        GetSearchSources().OfType<IServerSearchSource>().ToList().ForEach(async source => await PreloadServerSourceAsync(source).ConfigureAwait(true));
    }

    public bool TryGetSource(string sourceId, out ISearchSource source)
    {
        return GetSearchSourcesDictionary().TryGetValue(sourceId, out source);
    }

    public bool IsModelsSearchSourcesProvider => false;

    public void UpdateServerSearchSource()
    {
        serverSearchSourceProvider.UpdateSearchSource();
        globalLibrariesSearchSourceProvider.UpdateSearchSource();
        // Dropping the map lets the next read pick up the updated server and global-library
        // sources.
        searchSources = null;
    }

    public void RefreshGenericServiceInfo()
    {
        serverSearchSourceProvider?.RefreshGenericServiceInfo();
    }

    public void RetrieveLifeCycleStates()
    {
        serverSearchSourceProvider.RetrieveLifeCycleStates();
    }

    private IEnumerable<ISearchSource> EnumerateSearchSources()
    {
        var serverSources = GetServerSources();
        var globalLibrariesSources = globalLibrariesSearchSourceProvider.GetSearchSources();
        var clientSources = GetClientSources();
        // Union removes repeated objects but not distinct objects sharing a UniqueId. Such a pair
        // makes ToDictionary throw later.
        var sources = serverSources.Union(clientSources).Union(globalLibrariesSources).ToList();
        var simulationDirectorySource = simulationDirectorySearchSourceProvider.GetSearchSource();
        if (simulationDirectorySearchSourceProvider.IsEnabledAndExists)
        {
            AddOrReplaceVirtualSource(simulationDirectorySource);
        }
        else
        {
            RemoveVirtualSource(simulationDirectorySource.UniqueId);
        }
        // The virtual provider is given the merged list to derive its own sources from.
        var vendorManagedSources = virtualSearchSourceProvider.GetSearchSources(sources);
        return sources.Union(vendorManagedSources).ToList();
    }

    private List<ISearchSource> GetClientSources()
    {
        return clientSearchSourceProvider.GetSearchSources().ToList();
    }

    private IDictionary<string, ISearchSource> GetSearchSourcesDictionary()
    {
        var serverSource = serverSearchSourceProvider.GetSearchSource();

        if (serverSource != null)
        {
            if (searchSources?.ContainsKey(serverSource.UniqueId) == false)
            {
                searchSources = null;
            }
        }
        
        // With OrdinalIgnoreCase, "Lib" and "lib" collide, and ToDictionary throws
        // ArgumentException on that duplicate.
        return searchSources ??= EnumerateSearchSources().ToDictionary(source => source.UniqueId, source => source, StringComparer.OrdinalIgnoreCase);
    }

    private List<ISearchSource> GetServerSources()
    {
        var serverSource = serverSearchSourceProvider.GetSearchSource();
        if (serverSource != null)
        {
            // A new wrapper is made per rebuild, so cached data held by earlier wrappers is not
            // carried over.
            var wrapper = new ServerSearchSourceCacheWrapper(serverSource);
            return new List<ISearchSource> { wrapper };
        }
        
        return new List<ISearchSource>();
    }

    private async Task PreloadServerSourceAsync(IServerSearchSource source)
    {
        try
        {
            (source as ServerSearchSourceCacheWrapper)?.Reset(ServerSearchSourceCacheWrapper.ResetMode.Categories | ServerSearchSourceCacheWrapper.ResetMode.Filters);
            await source.GetCategoriesAsync().ConfigureAwait(false);
            await source.GetAvailableFiltersByCategoriesAsync(null).ConfigureAwait(false);
        }
        catch (Exception)
        {
            // ignore
        }
    }

    public void AddOrReplaceVirtualSource(ISearchSource source)
    {
        virtualSearchSourceProvider.AddOrReplaceSource(source);
    }

    public void RemoveVirtualSource(string sourceId)
    {
        virtualSearchSourceProvider.Remove(sourceId);
    }

    public void OnRefresh()
    {
        var serverSource = serverSearchSourceProvider.GetSearchSource();
        // When no server source exists, nothing is notified.
        if (serverSource != null)
        {
            genericComponentsInternalService.OnSearchSourceUpdated(serverSource);
        }
    }

    public bool CanEditServerData()
    {
        return serverSearchSourceProvider.IsDataEditingAllowed();
    }
}
