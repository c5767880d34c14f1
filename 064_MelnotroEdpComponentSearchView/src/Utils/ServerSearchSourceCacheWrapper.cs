/*
 * Wraps a server search source, forwarding searches and most properties to it while caching the
 * category load and the unfiltered filter load as shared tasks. The first caller starts each task
 * and every later caller awaits that same task, so the server is asked once until Reset clears it.
 * A task that failed also stays stored and rethrows until it is cleared. Disposing the wrapper
 * drops both cached tasks and disposes the wrapped source.
 */
namespace Melnotro.Edp.ComponentSearch.View.Utils;

using Interfaces.Dto;
using Search.Common.Interfaces;
using Search.Common.Interfaces.Dto.Filters;
using ServerWrapper.Services;
using Interfaces;
using Interfaces.SearchSourceProviders;
using Interfaces.SearchSources;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

public class ServerSearchSourceCacheWrapper : IServerSearchSource, ICacheControl, IModelsSearchSourceProvider
{
    /// <summary>
    /// Flags select what Reset clears. The values are distinct bits so they combine: Categories |
    /// Filters is 6 and All is 7.
    /// </summary>
    [Flags]
    public enum ResetMode
    {
        None = 0,
        SearchSource = 1,
        Categories = 2,
        Filters = 4,
        All = SearchSource | Categories | Filters
    }

    private readonly IServerSearchSource serverSearchSource;

    private Task<SearchSourceFilters> filterLoadTask;
    private Task<List<CategoryValue>> categoryLoadTask;

    /// <summary>
    /// The two capability flags are copied once here, so later changes on the wrapped source are
    /// not seen, unlike the other properties, which are read on every access.
    /// </summary>
    public ServerSearchSourceCacheWrapper(IServerSearchSource serverSearchSource)
    {
        this.serverSearchSource = serverSearchSource;
        IsFacetCountSupported = serverSearchSource.IsFacetCountSupported;
        IsHierarchicalFacetsSupported = serverSearchSource.IsHierarchicalFacetsSupported;
    }

    public IAfsConnectionInfo ConnectionInfo => serverSearchSource.ConnectionInfo;

    public string UniqueId => serverSearchSource.UniqueId;

    public string Guid => serverSearchSource.Guid;

    public string Name => serverSearchSource.Name;

    public SearchSourceType Type => serverSearchSource.Type;

    public bool IsOffline => serverSearchSource.IsOffline;

    public bool HasFilters => serverSearchSource.HasFilters;

    public bool IsFacetCountSupported { get; }

    public bool IsHierarchicalFacetsSupported { get; }

    public List<string> FixedFields
    {
        get => serverSearchSource.FixedFields;
    }

    public List<string> DefaultFields
    {
        get => serverSearchSource.DefaultFields;
    }

    /// <summary>
    /// Requires the wrapped source to implement IModelsSearchSourceProvider; otherwise the cast
    /// throws InvalidCastException on access.
    /// </summary>
    public List<IServerModelsSearchSource> ServerModelsSearchSources =>
        ((IModelsSearchSourceProvider)serverSearchSource).ServerModelsSearchSources;


    IServerModelsSearchSource IModelsSearchSourceProvider.this[ModelKind modelKind] =>
        ((IModelsSearchSourceProvider)serverSearchSource)[modelKind];

    public async Task<ISearchResultEnumerator> SearchAsync(SearchRequest requestParameters)
    {
        return await serverSearchSource.SearchAsync(requestParameters);
    }

    public async Task<ISearchResultEnumerator> SearchRevisionAsync(RevisionSearchRequest requestParameters)
    {
        return await serverSearchSource.SearchRevisionAsync(requestParameters);
    }

    public async Task<ISearchResultEnumerator> SearchFootPrintRevisionAsync(FootPrintRevisionSearchRequest requestParameters)
    {
        return await serverSearchSource.SearchFootPrintRevisionAsync(requestParameters);
    }

    public void Dispose()
    {
        // Clears only the cached tasks. The wrapped source is not reset, but it is disposed next.
        Reset(ResetMode.Categories | ResetMode.Filters);
        serverSearchSource.Dispose();
    }

    public async Task<SearchSourceFilters> GetAvailableFiltersByCategoriesAsync(IEnumerable<CategoryValue> categories, bool ignoreCategoriesProcessing = false)
    {
        // A concrete category set is never cached, so each such call goes to the server.
        if (categories != null)
        {
            return await serverSearchSource.GetAvailableFiltersByCategoriesAsync(categories, ignoreCategoriesProcessing);
        }

        // Only the null-category request is cached. The ignoreCategoriesProcessing value of the
        // first such call decides the stored result for all later ones until Filters is reset.
        if (filterLoadTask == null)
        {
            filterLoadTask = serverSearchSource.GetAvailableFiltersByCategoriesAsync(categories, ignoreCategoriesProcessing);
        }

        // ConfigureAwait(false) lets the continuation run without returning to the caller's
        // synchronization context.
        return await filterLoadTask.ConfigureAwait(false);
    }

    public async Task<List<CategoryValue>> GetCategoriesAsync()
    {
        if (categoryLoadTask == null)
        {
            categoryLoadTask = serverSearchSource.GetCategoriesAsync();
        }

        return await categoryLoadTask.ConfigureAwait(false);
    }

    public void RetrieveLifeCycleStates()
    {
        serverSearchSource.RetrieveLifeCycleStates();
    }

    public void InvalidateSession()
    {
        serverSearchSource.InvalidateSession();
    }

    /// <summary>
    /// Through ICacheControl only the wrapped source is reset; the cached category and filter tasks
    /// survive until Reset is called with those flags.
    /// </summary>
    void ICacheControl.Reset()
    {
        Reset(ResetMode.SearchSource);
    }

    void ICacheControl.ClearMemoryCache()
    {
        (serverSearchSource as ICacheControl)?.ClearMemoryCache();
    }

    void ICacheControl.OnServerFoldersUpdated(List<string> guids)
    {
        (serverSearchSource as ICacheControl)?.OnServerFoldersUpdated(guids);
    }

    public void Reset(ResetMode mode)
    {
        if (mode.HasFlag(ResetMode.SearchSource))
        {
            (serverSearchSource as ICacheControl)?.Reset();
        }

        if (mode.HasFlag(ResetMode.Categories))
        {
            categoryLoadTask = null;
        }

        if (mode.HasFlag(ResetMode.Filters))
        {
            filterLoadTask = null;
        }
    }

    public bool IsComponentEditingAllowed()
    {
        return serverSearchSource.IsComponentEditingAllowed();
    }
    
    Task<IDictionary<string, SearchSourceFilters>> IFiltersProvider.GetAvailableFiltersAsync()
    {
        throw new NotImplementedException();
    }
}
