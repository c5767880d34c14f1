/*
 * Wraps one server connection as a component search source. A lazily fetched session id is shared
 * by every search, category and filter call, and `InvalidateSession` replaces it with a fresh lazy
 * fetch. Search calls first await that session and stamp it on the clients, then hand off to
 * abstract methods that derived classes implement, which must also assign `VaultClient`.
 * Categories are built from the server's tag list as a tree, optionally followed by nodes for
 * attached model sources. Filters are obtained by running a search with only categories set and
 * reading the filters from the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Common.Wpf;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSourceProviders;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.Interfaces.Gui;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services {
  internal abstract class AbstractServerSearchSource : IServerSearchSource, ISearchSource, IHierarchicalSearchSource, IFiltersProvider, IDisposable, IModelsSearchSourceProvider {
    /// <summary>
    /// Replaced wholesale by `InvalidateSession` rather than reset, so callers already awaiting the
    /// old instance keep that result.
    /// </summary>
    private AsyncLazy<string> getConnectionAsync;
    private readonly IComponentSearchOptionsManager componentSearchOptions;
    /// <summary>
    /// Shared by every instance; `defaultFields` starts with these entries, so "Name" always comes
    /// first in the defaults.
    /// </summary>
    private static List<string> fixedFields = new List<string> { "Name" };
    private static List<string> defaultFields = fixedFields.Concat(new List<string> { "Description", "Footprint", "Value", "Note" }).ToList();
    protected AbstractServerSearchSource(
      IAfsConnectionInfo info,
      IUiDispatcher dispatcher,
      ServerRelatedDetails serverRelatedDetails,
      IComponentSearchOptionsManager componentSearchOptions) {
      ConnectionInfo = info;
      Guid = info.Id;
      Name = info.Name;
      IsOffline = info.IsOffline;
      SpecialFolderMelnotroAllUserApplicationData = Search.Common.X2.Utils.GetSpecialFolderMelnotroAllUserApplicationData();
      // Both flags are read once here, so later feature changes on the connection are not
      // reflected.
      IsFacetCountSupported = info.IsFeatureSupported("RestSearchSupport");
      IsHierarchicalFacetsSupported = info.IsFeatureSupported("HierarchicalFacetsSupport");
      Dispatcher = dispatcher;
      // Safe to call before `ServerModelsSearchSources` is used, because property initializers run
      // before the constructor body; the lambda reads `ConnectionInfo` and `Dispatcher` only when
      // the session is first awaited.
      InvalidateSession();
      ServerRelatedDetails = serverRelatedDetails;
      this.componentSearchOptions = componentSearchOptions;
    }

    /// <summary>
    /// Concatenated without separators, e.g. Guid "abc", Name "Lib", online gives "abcLibFalse"
    /// because `bool.ToString` yields "False".
    /// </summary>
    public string UniqueId => $"{Guid}{Name}{IsOffline}";

    public string Guid { get; }

    public string Name { get; }

    public SearchSourceType Type => SearchSourceType.InternalSearchServer;

    public IAfsConnectionInfo ConnectionInfo { get; }

    public bool IsOffline { get; }

    public virtual bool HasFilters => !IsOffline;

    public List<string> FixedFields => fixedFields;

    public List<string> DefaultFields => defaultFields;

    protected VaultClient VaultClient { get; set; }

    protected ProjectsClient ProjectsClient { get; set; }

    protected ServerRelatedDetails ServerRelatedDetails { get; }

    public virtual bool IsComponentEditingAllowed() {
      return false;
    }

    public bool IsFacetCountSupported { get; }

    public bool IsHierarchicalFacetsSupported { get; }

    protected string SpecialFolderMelnotroAllUserApplicationData { get; }

    protected IUiDispatcher Dispatcher { get; }

    public List<IServerModelsSearchSource> ServerModelsSearchSources { get; } = new List<IServerModelsSearchSource>();

    public async Task<ISearchResultEnumerator> SearchAsync(SearchRequest searchRequest) {
      await MakeConnection();
      return SearchInternal(VaultClient, ProjectsClient, searchRequest);
    }

    /// <summary>
    /// `VaultClient` is dereferenced without a null check, so a derived class must assign it before
    /// any search. `ProjectsClient` is optional and only updated when present.
    /// </summary>
    private async Task MakeConnection() {
      string sessionId = await getConnectionAsync;
      VaultClient.SessionID = sessionId;
      if (ProjectsClient != null) {
        ProjectsClient.SessionID = sessionId;
      }
    }

    public async Task<List<CategoryValue>> GetCategoriesAsync() {
      // The session is awaited on the caller's context, then the blocking client calls run on the
      // thread pool; unlike searches, `ProjectsClient` is not touched.
      var sessionId = await getConnectionAsync;
      return await Task.Run(() => GetCategories(sessionId)).ConfigureAwait(false);
    }

    public void InvalidateSession() {
      // `PublicationOnly` lets concurrent first callers each start a fetch, and the first one to
      // complete is kept. Model sources are invalidated alongside so they do not keep the old
      // session.
      getConnectionAsync = new AsyncLazy<string>(() => ConnectionInfo.GetSessionIdAsync(Dispatcher), LazyThreadSafetyMode.PublicationOnly);
      ServerModelsSearchSources.ForEach(modelsSource => modelsSource.InvalidateSession());
    }

    private List<CategoryValue> GetCategories(string sessionId) {
      VaultClient.SessionID = sessionId;
      var rootTags = VaultClient.GetTags("");
      var showLibsAndModels = componentSearchOptions.LoadLibrariesSettings().ShowPcbLibsAndModels;
      // Sorting by HRID before building makes every sibling list appear in HRID order, since the
      // `Where` inside `GenerateTree` keeps input order.
      var result = GenerateTree(rootTags.OrderBy(c => c.HRID).ToArray(), 0, UniqueId, string.Empty, string.Empty, showLibsAndModels).ToList();
      return result;
    }

    /// <summary>
    /// Each call scans the whole collection for nodes whose parent GUID equals `rootId`, with a
    /// null parent treated as "". The top call passes "" to select root tags. Paths accumulate with
    /// a trailing backslash, e.g. "Resistors\" then "Resistors\SMD\". Children are produced by a
    /// lazy iterator, so a subtree is rebuilt each time it is enumerated.
    /// </summary>
    private IEnumerable<CategoryValue> GenerateTree(ALU_Tag[] collection, int level, string uniqueServerId, string path, string rootId, bool includeModels) {
      var currentNodes = collection.Where(c => (c.ParentTagGUID ?? string.Empty).Equals(rootId)).ToList();
      foreach (var categoryValue in currentNodes) {
        var pathNode = path + categoryValue.HRID + '\\';
        yield return new CategoryValue(pathNode, uniqueServerId, categoryValue.GUID, level, categoryValue.HRID,
          GenerateTree(collection, level + 1, UniqueId, pathNode, categoryValue.GUID, false), null);
      }

      // Only the top level gets the extra nodes: first the uncategorized entry, then, when models
      // are enabled, one directory node per model source, all given level 1.
      if (level == 0) {
        yield return CategoryValue.CreateUncategorizedForServer(Guid + Name);
        if (!includeModels)
          yield break;
        var modelsSearchSourcesValues = ServerModelsSearchSources;
        foreach (var modelsSearch in modelsSearchSourcesValues) {
          yield return new CategoryValue(modelsSearch.Guid, modelsSearch.UniqueId, CategoryType.Directory, 1,
            modelsSearch.Name, Enumerable.Empty<CategoryValue>(), null, modelSourceKind: modelsSearch.Kind);
        }
      }
    }

    public async Task<SearchSourceFilters> GetAvailableFiltersByCategoriesAsync(IEnumerable<CategoryValue> categories, bool ignoreCategoriesProcessing = false) {
      // With the default `HasFilters` this never triggers; it only short-circuits when a derived
      // class reports no filters while online.
      if (!HasFilters && !IsOffline) {
        return SearchSourceFilters.Empty;
      }

      categories = categories ?? new CategoryValue[] { };
      var searchRequest = new SearchRequest(string.Empty, new List<string>(), 0, new FiltersToApply(null, categories.ToList(), true), true, new List<CustomColumnSortDescription>(), false, ignoreCategoriesProcessing);
      // Runs a search whose only content is the category list, fetches the first page, then awaits
      // its lazily produced filters. A null result becomes `SearchSourceFilters.Empty`.
      var result = await (await SearchAsync(searchRequest).ConfigureAwait(true)).GetPageAsync(CancellationToken.None).ConfigureAwait(true);
      return (await result.Filters.Value.ConfigureAwait(true)) ?? SearchSourceFilters.Empty;
    }

    public async Task<IDictionary<string, SearchSourceFilters>> GetAvailableFiltersAsync() {
      if (!HasFilters && !IsOffline) {
        return new Dictionary<string, SearchSourceFilters>();
      }

      // Null fields and the final `true` flag are passed unchanged; the filters come from the
      // enumerator directly, without fetching a page.
      var searchRequest = new SearchRequest(string.Empty, null, 0, new FiltersToApply(null, null, true), true, new List<CustomColumnSortDescription>(), false, true);
      return await (await SearchAsync(searchRequest).ConfigureAwait(true)).GetFiltersAsync(CancellationToken.None).ConfigureAwait(true);
    }

    public async Task<ISearchResultEnumerator> SearchRevisionAsync(RevisionSearchRequest searchRequest) {
      await MakeConnection();
      return SearchRevisionInternal(VaultClient, ProjectsClient, searchRequest);
    }

    public async Task<ISearchResultEnumerator> SearchFootPrintRevisionAsync(FootPrintRevisionSearchRequest requestParameters) {
      await MakeConnection();
      return SearchFootPrintRevisionInternal(VaultClient, ProjectsClient, requestParameters);
    }

    public abstract void RetrieveLifeCycleStates();

    protected abstract ISearchResultEnumerator SearchInternal(VaultClient vaultClient, ProjectsClient projectsClient, SearchRequest request);

    protected abstract ISearchResultEnumerator SearchRevisionInternal(VaultClient vaultClient, ProjectsClient projectsClient, RevisionSearchRequest request);

    protected abstract ISearchResultEnumerator SearchFootPrintRevisionInternal(VaultClient vaultClient, ProjectsClient projectsClient, FootPrintRevisionSearchRequest request);

    /// <summary>
    /// Only `VaultClient` is disposed here, and only if it implements `IDisposable`.
    /// </summary>
    public virtual void Dispose() {
      (VaultClient as IDisposable)?.Dispose();
      ServerModelsSearchSources.ForEach(modelsSearch => modelsSearch.Dispose());
    }

    /// <summary>
    /// Returns the first model source of that kind, or null when none is attached.
    /// </summary>
    IServerModelsSearchSource IModelsSearchSourceProvider.this[ModelKind modelKind] =>
      ServerModelsSearchSources.FirstOrDefault(modelSource => modelSource.Kind == modelKind);
  }
}
