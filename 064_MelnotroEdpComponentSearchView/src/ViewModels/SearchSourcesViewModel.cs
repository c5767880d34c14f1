/*
 * Turns the search sources that a provider supplies into root categories of a categories panel,
 * and keeps one lifetime-scoped RootCategoryContextViewModel per panel node. Each Create* method
 * stores a source filter and uses it to build the sorted root list with separator stubs. It then
 * rebuilds the contexts and loads those for Stock and SnapEDA sources. UpdateSources and
 * RecreateSourcesAsync later rerun the stored filter. Contexts are indexed both by server id and
 * by source key, and the selected source key is written to settings so
 * SelectLastSelectedOrFirstCategory can restore it.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Settings;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.View.Properties;
using Melnotro.Edp.ComponentSearch.View.Utils;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.View.ViewModels;
using Autofac;
using System.Diagnostics;
using System.ServiceModel;
using Category = Melnotro.Edp.Search.Common.Interfaces.Dto.Filters.CategoryValue;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    [DebuggerDisplay("SelectedCategory:{CategoriesPanel.CategoriesCollection.SelectedFilterValue.BreadcrumpText}")]
    public sealed class SearchSourcesViewModel : NotifyPropertyChangedBase
    {
        private readonly IComponentSearchOptionsManager optionsManager;
        private readonly ISearchSourcesProvider searchSourcesProvider;
        private readonly ILifetimeScope mainScope;
        /// <summary>
        /// Contexts keyed by the panel node's UniqueServerId, which is also the id passed to
        /// TryGetSource; AddSourceContext keys by the source's UniqueId.
        /// </summary>
        private Dictionary<string, RootCategoryContextViewModel> sourceContextsById = new Dictionary<string, RootCategoryContextViewModel>();
        /// <summary>
        /// Same contexts keyed by GetCurrentSearchSourceKey, so a saved SelectedCategoryId value
        /// can be mapped back to a context.
        /// </summary>
        private Dictionary<string, RootCategoryContextViewModel> sourceContextsBySourceKey = new Dictionary<string, RootCategoryContextViewModel>();
        /// <summary>
        /// Settings section that holds the "SelectedCategoryId" value written by
        /// SaveCurrentContextId and read by GetLastSavedCategoryId.
        /// </summary>
        private readonly ISettingsManager settingsManager = SettingsService.SettingsFactory.GetSettingsManager("ComponentsPanel", "Categories");
        private IComparer<Category> rootCategoryComparer = new RootCategoryValueComparer();
        /// <summary>
        /// Contexts created in the latest CreateNotExistingContextsWithoutLoading pass whose source
        /// is Stock or SnapEDA; only these are loaded and have their settings saved.
        /// </summary>
        private List<RootCategoryContextViewModel> notExistingSources = new();
        /// <summary>
        /// Source list last applied to the panel; while it is null, UpdateSources treats the
        /// sources as changed.
        /// </summary>
        private List<ISearchSource> applicableSearchSourcesCache;
        /// <summary>
        /// Filter chosen by the most recent Create* method, defaulting to GetApplicableSources;
        /// UpdateSources and RecreateSourcesAsync reuse it so refreshes keep the same mode.
        /// </summary>
        private Func<IEnumerable<ISearchSource>> getApplicableSources;
        private bool hasSources;

        public CategoriesPanelViewModel CategoriesPanel { get; }

        public SearchSourcesViewModel(CategoriesPanelViewModel categoriesPanel, IComponentSearchOptionsManager optionsManager, ISearchSourcesProvider searchSourcesProvider, ILifetimeScope mainScope)
        {
            CategoriesPanel = categoriesPanel;
            this.optionsManager = optionsManager;
            this.mainScope = mainScope;
            this.searchSourcesProvider = searchSourcesProvider;

            getApplicableSources = GetApplicableSources;
        }

        /// <summary>
        /// True when the last built source list was non-empty.
        /// </summary>
        public bool HasSources
        {
            get { return hasSources; }
            set { this.Set(ref hasSources, value); }
        }

        /// <summary>
        /// Opens a child scope with this source and category registered, so T and the context
        /// resolve with them injected; the T instance is handed to the context as the named
        /// parameter "contextSearchViewModel".
        /// </summary>
        private RootCategoryContextViewModel CreateSourceContext<T>(ISearchSource searchSource, CategoryViewModel sourceCategory)
        {
            var scope = mainScope.BeginLifetimeScope(builder =>
            {
                builder.RegisterInstance(searchSource).As<ISearchSource>();
                builder.RegisterInstance(sourceCategory);
            });

            var contextSearchViewModel = scope.Resolve<T>();
            var ctx = scope.Resolve<RootCategoryContextViewModel>(new NamedParameter("contextSearchViewModel", contextSearchViewModel));

            return ctx;
        }

        /// <summary>
        /// Called before the maps are cleared, so contexts that are about to be dropped stop
        /// handling events.
        /// </summary>
        private void UnsubscribeExistingContexts()
        {
            foreach (var ctx in sourceContextsById.Values)
            {
                ctx.UnregisterEvents();
            }
        }

        /// <summary>
        /// Full rebuild: every panel node gets a fresh context, and the returned task completes
        /// once the Stock and SnapEDA contexts have loaded.
        /// </summary>
        private Task CreateSourceContexts()
        {
            UnsubscribeExistingContexts();

            sourceContextsById.Clear();
            sourceContextsBySourceKey.Clear();

            return CreateAndLoadNotExistingSourceContexts();
        }

        /// <summary>
        /// Same rebuild as CreateSourceContexts, but nothing is loaded and the work completes
        /// synchronously.
        /// </summary>
        private void CreateSourceContextsForUnmanagedReplace()
        {
            UnsubscribeExistingContexts();

            sourceContextsById.Clear();
            sourceContextsBySourceKey.Clear();

            CreateNotExistingContextsWithoutLoading();
        }

        private Task CreateAndLoadNotExistingSourceContexts()
        {
            CreateNotExistingContextsWithoutLoading();
            return LoadNotExistingSourceContexts();
        }

		/// <summary>
		/// Preload runs on each context in turn, then all LoadCategoriesAndFiltersAsync calls run
		/// concurrently; with no such contexts an already completed task is returned.
		/// </summary>
		public Task LoadNotExistingSourceContexts()
        {
            if (notExistingSources != null && notExistingSources.Any())
            {
                notExistingSources.ForEach(c => c.Preload());
                return Task.WhenAll(notExistingSources.Select(c => c.LoadCategoriesAndFiltersAsync()).ToArray());
            }
            else
            {
                 return Task.FromResult(false);
            }
        }

        /// <summary>
        /// Nodes that already have a context are skipped, so when the maps were not cleared
        /// (UpdateSources) only new nodes get contexts; nodes whose id the provider does not
        /// resolve get none.
        /// </summary>
        private void CreateNotExistingContextsWithoutLoading()
        {
            // Replaced rather than appended, so the list holds only contexts created in this pass.
            notExistingSources = new List<RootCategoryContextViewModel>();

            foreach(var sourceNode in CategoriesPanel.CategoriesCollection.Values)
            {
                var uid = sourceNode.UniqueServerId;

                if (!sourceContextsById.ContainsKey(uid))
                {

                    searchSourcesProvider.TryGetSource(uid, out var source);
                    if (source != null)
                    {
                        sourceContextsById[uid] = CreateSourceContext<SearchContextViewModel>(source, sourceNode);

                        if (source.Type == SearchSourceType.Stock || source.Type == SearchSourceType.SnapEDA)
                        {
                            notExistingSources.Add(sourceContextsById[uid]);
                        }

                        var sourceKey = sourceContextsById[uid].GetCurrentSearchSourceKey();
                        // If two contexts report the same source key, the later one wins here.
                        sourceContextsBySourceKey[sourceKey] = sourceContextsById[uid];
                    }
                }
            }
        }

        /// <summary>
        /// Caches the source list after setting the panel roots, so UpdateSources has a baseline to
        /// compare with.
        /// </summary>
        private void InitCategoriesPanelSourcesNodes(IEnumerable<ISearchSource> searchSources)
        {
            List<Category> allSources = RootCategoriesFactory.Create(searchSources)
                .OrderBy(c => c, rootCategoryComparer)
                .ToList();

            InsertSeparatorStubCategories(allSources);

            CategoriesPanel.SetRootCategories(allSources);
            applicableSearchSourcesCache = searchSources.ToList();
		}

        /// <summary>
        /// Inserts header stubs into the sorted list. Example: [X, Y, LocalLibrary, Local] first
        /// gets the global stub at index 2, giving [X, Y, G, LocalLibrary, Local]. The file-based
        /// stub then goes at the new index 4 of Local, giving [X, Y, G, LocalLibrary, F, Local].
        /// </summary>
        private void InsertSeparatorStubCategories(List<Category> orderedCategories)
        { 
            var firstLocalLib = orderedCategories.FirstOrDefault(li => li.Type == CategoryType.LocalLibrary);

            if(firstLocalLib != null)
            {
                var indexOld = orderedCategories.IndexOf(firstLocalLib);
               
                Category localLibAsideRootNode = new Category(
                    "GlobalLibStub",
                    "GlobalLibStubUnique",
                    CategoryType.CategorySeparator,
                    0,
                    Resources.GlobalLibrariesSectionName,
                    new List<CategoryValue>(),
                    0);

                orderedCategories.Insert(indexOld, localLibAsideRootNode);
                
            } else
            {
                var firstAllLib = orderedCategories.FirstOrDefault(li => li.Type == CategoryType.AllLibrary);
                firstAllLib?.UpdateCategoryDisplayValue(Resources.RootServerCategoryAll, false);
            }

            var simDirNode = orderedCategories.FirstOrDefault(li => li.Type == CategoryType.Simulation);

            if (simDirNode != null)
            {
                simDirNode.UpdateCategoryDisplayValue(Resources.RootSimulationDirCategory, false);
            }

            // Whichever of Local or Simulation sorts first gets the file-based header. IndexOf
            // runs after the earlier insert, so the position already accounts for the global stub.
            var firstBuiltInLib = orderedCategories.FirstOrDefault(li => li.Type == CategoryType.Local || li.Type == CategoryType.Simulation);
            if(firstBuiltInLib != null)
            {
                var indexOld = orderedCategories.IndexOf(firstBuiltInLib);
                Category localLibSeparatorRootNode = new Category(
                   "LocalLibStub",
                   "LocalLibStubUnique",
                   CategoryType.CategorySeparator,
                   0,
                   Resources.FileBasedLibrariesSectionName,
                   new List<CategoryValue>(),
                   0);
                orderedCategories.Insert(indexOld, localLibSeparatorRootNode);

            }
        }

        /// <summary>
        /// Unlike InitCategoriesPanelSourcesNodes, no separator stubs are inserted and the source
        /// cache is left to the caller.
        /// </summary>
        private void UpdateCategoriesPanelSourcesNodes(IEnumerable<ISearchSource> searchSources)
        {
            var allSources = RootCategoriesFactory.Create(new List<ISearchSource>(searchSources));

            CategoriesPanel.UpdateRootCategories(allSources.OrderBy(c => c, rootCategoryComparer));
        }

        /// <summary>
        /// The saved value is a source key, but selection goes by that context's source Guid. An
        /// empty saved value, or one with no matching context, falls back to the first root.
        /// </summary>
        public void SelectLastSelectedOrFirstCategory()
        {
            var lastID = GetLastSavedCategoryId();

            if (!string.IsNullOrEmpty(lastID) && sourceContextsBySourceKey.ContainsKey(lastID))
            {
                CategoriesPanel.SelectCategoryByHridOrFirst(sourceContextsBySourceKey[lastID].SearchSource.Guid);
            }
            else
            {
                CategoriesPanel.SelectFirstRootCategory();
            }
        }

        public void ResetSourcesCache(bool refreshData)
        {
            searchSourcesProvider.ResetAllSources(refreshData);
        }

        public void ResetLocalLibrarySourcesCache()
        {
            searchSourcesProvider.ResetClientSources();
        }

        /// <summary>
        /// Both this and IsModelsShowingAllowed read the same ShowPcbLibsAndModels flag, reloading
        /// the settings on each call.
        /// </summary>
        private bool IsPcbLibsShowingAllowed()
        {
            return optionsManager.LoadLibrariesSettings().ShowPcbLibsAndModels;
        }

        private bool IsModelsShowingAllowed()
        {
            return optionsManager.LoadLibrariesSettings().ShowPcbLibsAndModels;
        }

        /// <summary>
        /// Default filter: PcbLib sources stay only when the flag allows them, and the flag is
        /// re-read for each PcbLib source.
        /// </summary>
        private IReadOnlyCollection<ISearchSource> GetApplicableSources()
        {
            return GetSources()
                .Where(x => x.Type != SearchSourceType.PcbLib || IsPcbLibsShowingAllowed())
                .ToList();
        }

        /// <summary>
        /// Treats two sources as equal when their UniqueId strings match ordinally, so rebuilt
        /// instances of the same source compare equal; a null UniqueId hashes to 0.
        /// </summary>
        private sealed class SearchSourceEqualityComparer : IEqualityComparer<ISearchSource>
        {
            public static IEqualityComparer<ISearchSource> Default { get; } = new SearchSourceEqualityComparer();
            
            public bool Equals(ISearchSource x, ISearchSource y)
            {
                if (x == y) return true;
                if (x is null || y is null) return false;
                return string.Equals(x.UniqueId, y.UniqueId);
            }

            public int GetHashCode(ISearchSource obj) => obj.UniqueId?.GetHashCode() ?? 0;
        }

        /// <summary>
        /// Non-model sources yield a null Kind, which never equals modelKind, so only server model
        /// sources of that kind pass.
        /// </summary>
        private IEnumerable<ISearchSource> GetApplicableSourcesForModelsSearch(ModelKind modelKind)
        {
            return GetSources().Where(s => (s as IServerModelsSearchSource)?.Kind == modelKind);
        }

        private IEnumerable<ISearchSource> GetApplicableSourcesForSimulationReplace()
        {
            // Keeps simulation sources plus every source that is not a server model source.
            return GetSources().Where(s => IsSimulationSearchSource(s) || !(s is IServerModelsSearchSource));
        }

        private IEnumerable<ISearchSource> GetApplicableSourcesForComponentReplace()
        {
            // Drops simulation sources, server model sources and local libraries of PcbLib type.
            return GetSources().Where(s => !IsSimulationSearchSource(s) && !(s is IServerModelsSearchSource) && !IsLocalPcbSearchSource(s));
        }

        private IEnumerable<ISearchSource> GetApplicableSourcesForLocalSimulationsSearch()
        {
            return GetSources().Where(s => s is ILocalLibrarySearchSource);
        }

        private IEnumerable<ISearchSource> GetApplicableSourcesForGenericComponentReplace()
        {
            // Same as the component-replace filter, except that local PcbLib libraries are kept.
            return GetSources().Where(s => !IsSimulationSearchSource(s) && !(s is IServerModelsSearchSource));
        }

        private IEnumerable<ISearchSource> GetSources()
        {
            return searchSourcesProvider.GetSearchSources();
        }

        /// <summary>
        /// A source counts as simulation when it is a server model source of Simulation kind, or a
        /// simulation library source whose IsSimulationLibrarySource flag is set.
        /// </summary>
        private bool IsSimulationSearchSource(ISearchSource searchSource)
        {
            return (searchSource is IServerModelsSearchSource modelsSearchSource && modelsSearchSource.Kind == ModelKind.Simulation)
                || (searchSource is ISimulationLibrarySearchSource simulationLibSearchSource && simulationLibSearchSource.IsSimulationLibrarySource);
        }

        private bool IsLocalPcbSearchSource(ISearchSource searchSource)
        {
            return searchSource is ILocalLibrarySearchSource locLibSearch && locLibSearch.Type == SearchSourceType.PcbLib;
        }

        /// <summary>
        /// Reruns the stored filter and rebuilds panel roots only when the source sequence changed.
        /// It adds contexts for new nodes only, then restores the previous root selection, or the
        /// saved or first one when nothing was selected.
        /// </summary>
        public void UpdateSources()
        {
            // Captured before the panel is touched, because updating the roots can change the
            // selection.
            var currentSelectedSourceCategory = CategoriesPanel.GetSelectedRoot();
            var previousSources = applicableSearchSourcesCache;
            var applicableSources = getApplicableSources().ToList();
            // SequenceEqual is order-sensitive, so the same sources in a different order also
            // count as a change.
            bool sourcesChanged = previousSources is null ||
                !applicableSources.SequenceEqual(previousSources, SearchSourceEqualityComparer.Default);
            applicableSearchSourcesCache = applicableSources;
            if (sourcesChanged)
            {
                UpdateCategoriesPanelSourcesNodes(applicableSources.ToList());
            }
		
            // Maps are not cleared here, so existing contexts survive. The returned task is not
            // awaited, so loading may still be running after this method returns.
            CreateAndLoadNotExistingSourceContexts();

            if (currentSelectedSourceCategory == null)
            {
                SelectLastSelectedOrFirstCategory();
            }
            else
            {
                CategoriesPanel.SelectExistingOrFirstIfNeeded(currentSelectedSourceCategory);
            }

            HasSources = applicableSources.Any();
        }

        /// <summary>
        /// ConfigureAwait(true) resumes on the captured context, so the selection change runs where
        /// the call started.
        /// </summary>
        public async Task RefreshAsync(bool refreshData)
        {
            await RecreateSourcesAsync(refreshData).ConfigureAwait(true);

            SelectLastSelectedOrFirstCategory();
        }

        /// <summary>
        /// The filter is stored first so later refreshes stay in simulation-replace mode. The first
        /// root is selected only after contexts are created and loaded.
        /// </summary>
        public async void CreateSourcesForSimulationReplace()
        {
            getApplicableSources = GetApplicableSourcesForSimulationReplace;

            var searchSources = getApplicableSources().ToList();
            InitCategoriesPanelSourcesNodes(searchSources);

            HasSources = searchSources.Any();

            await CreateSourceContexts();
            CategoriesPanel.SelectFirstRootCategory();
        }

        public async void CreateSourcesForModelsSearch(ModelKind modelKind)
        {
            // The lambda captures modelKind, so later refreshes keep filtering by the same kind.
            getApplicableSources = () => GetApplicableSourcesForModelsSearch(modelKind);

            var searchSources = getApplicableSources().ToList();
            InitCategoriesPanelSourcesNodes(searchSources);

            HasSources = searchSources.Any();

            await CreateSourceContexts();
            CategoriesPanel.SelectFirstRootCategory();
        }

        /// <summary>
        /// Returns the creation and loading task; selecting a root is left to the caller.
        /// </summary>
        public Task CreateSourcesForManagedReplace()
        {
            getApplicableSources = GetApplicableSourcesForComponentReplace;

            var searchSources = getApplicableSources().ToList();
            InitCategoriesPanelSourcesNodes(searchSources);

            HasSources = searchSources.Any();

            return CreateSourceContexts();
        }

        public Task CreateSourcesForGenericComponentReplace()
        {
            getApplicableSources = GetApplicableSourcesForGenericComponentReplace;

            var searchSources = getApplicableSources().ToList();
            InitCategoriesPanelSourcesNodes(searchSources);

            HasSources = searchSources.Any();

            return CreateSourceContexts();
        }

        /// <summary>
        /// Rebuilds with the current filter. Lifecycle states are fetched only on refresh, and only
        /// when the provider is not a models provider.
        /// </summary>
        public Task RecreateSourcesAsync(bool isRefresh = false)
        {
            try
            {
                var searchSources = getApplicableSources().ToList();

                if (isRefresh && !searchSourcesProvider.IsModelsSearchSourcesProvider)
                    searchSourcesProvider.RetrieveLifeCycleStates();

                InitCategoriesPanelSourcesNodes(searchSources);

                HasSources = searchSources.Any();
            }
            catch (CommunicationException ex)
            {
                // Prefers the inner exception's message when one exists.
                string exMessage = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                MessageBox.ShowError("There was a communication error: " + exMessage, "Error");
            }

            return CreateSourceContexts();
        }

        /// <summary>
        /// Uses the same filter as managed replace, but contexts are built without loading.
        /// </summary>
        public void CreateSourcesForUnmanagedReplace()
        {
            getApplicableSources = GetApplicableSourcesForComponentReplace;

            var searchSources = getApplicableSources().ToList();
            InitCategoriesPanelSourcesNodes(searchSources);

            HasSources = searchSources.Any();

            CreateSourceContextsForUnmanagedReplace();
        }

        /// <summary>
        /// Limits the panel to local library sources and builds contexts without loading.
        /// </summary>
        public void CreateSourcesForSimModelsSearch()
        {
            getApplicableSources = GetApplicableSourcesForLocalSimulationsSearch;

            var searchSources = getApplicableSources().ToList();
            InitCategoriesPanelSourcesNodes(searchSources);

            HasSources = searchSources.Any();

            CreateSourceContextsForUnmanagedReplace();
        }

        public RootCategoryContextViewModel GetCategoryContextBySourceGuid(string sourceGuid)
        {
            if (sourceGuid == null)
            {
                return null;
            }

            // Linear scan by Guid; when nothing matches, the default pair's Value is null.
            return sourceContextsById.FirstOrDefault(context => context.Value.SearchSource.Guid == sourceGuid).Value;
        }

        public RootCategoryContextViewModel GetSourceContext(string sourceId)
        {
            if (sourceId == null)
            {
                return null;
            }

            sourceContextsById.TryGetValue(sourceId, out var sourceContext);
            return sourceContext;
        }

        /// <summary>
        /// First context whose category is marked as the All category, or null.
        /// </summary>
        public RootCategoryContextViewModel GetAllCategorySearchContext()
        {
            return sourceContextsById.Values.FirstOrDefault(x => x.CategoryViewModel.IsAllCategory);
        }

        /// <summary>
        /// Null when no root is selected, since GetSourceContext returns null for a null id.
        /// </summary>
        public RootCategoryContextViewModel GetCurrentSourceContext()
        {
            var selected = CategoriesPanel.GetSelectedRoot();
            return GetSourceContext(selected?.UniqueServerId);
        }

        public RootCategoryContextViewModel GetSourceContextByName(string name)
        {
            // Name match ignores case and returns the first hit.
            return sourceContextsById.Values.FirstOrDefault(c => string.Equals(c.SearchSource.Name, name, StringComparison.OrdinalIgnoreCase));
        }
		
        public CategoryContextViewModel GetCurrentContext()
        {
            var catCtx = GetCurrentSourceContext();

           // Returns the active sub-context of the selected root context, not the root context
           // itself.
           return catCtx?.GetActiveContext();
        }

        public CategoryContextViewModel GetContextByName(string name)
        {
            // The root context itself is returned, typed as its base CategoryContextViewModel.
            return GetSourceContextByName(name);
        }

        public CategoryContextViewModel GetLocalLibraryContext(string filePath)
        {
            // Matches local library sources by path, ignoring case.
            return sourceContextsById.Values.FirstOrDefault(c => c.SearchSource is ILocalLibrarySearchSource ls && string.Equals(ls.Path, filePath, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Unknown or null Guids leave the selection unchanged.
        /// </summary>
        public void SetCurrentSourceContext(string sourceGuid)
        {
            var context = GetCategoryContextBySourceGuid(sourceGuid);

            if (context == null)
            {
                return;
            }

            CategoriesPanel.SetSelected(context.CategoryViewModel);
        }
		
        /// <summary>
        /// Saves settings only for contexts in notExistingSources, i.e. the Stock and SnapEDA
        /// contexts from the latest creation pass.
        /// </summary>
        public void SaveStates()
        {
			notExistingSources.ForEach(c => c.SaveSettings());
        }

        /// <summary>
        /// The old context is unsubscribed and removed before the provider entry is replaced. The
        /// new context is then resolved against the new category view model, and the panel is
        /// updated last.
        /// </summary>
        public void AddOrReplaceVirtualSource(ISearchSource source)
        {
            var newCategory = RootCategoriesFactory.Create(source);
            var categoryVm = CategoriesPanel.CreateRootCategory(newCategory);

            RemoveSourceContext(source.UniqueId);

            searchSourcesProvider.AddOrReplaceVirtualSource(source);
            AddSourceContext(source, categoryVm);

            CategoriesPanel.AddOrReplace(categoryVm);
 		}

        public void RemoveVirtualSource(string sourceId)
        {
            RemoveSourceContext(sourceId);

            searchSourcesProvider.RemoveVirtualSource(sourceId);
        }

        public bool CanEditServerData()
        {
            return searchSourcesProvider.CanEditServerData();
        }

        /// <summary>
        /// Stores the active context's source key. When there is no current context, nothing is
        /// written and the earlier saved value stays.
        /// </summary>
        public void SaveCurrentContextId()
        {
            var saveSetting = settingsManager.GetOrCreateSetting<string>("SelectedCategoryId", null);
            var context = GetCurrentContext();
            if (context != null)
            {
                saveSetting.SettingValue = context.GetCurrentSearchSourceKey();
                settingsManager.SaveSettings();
            }
        }

        /// <summary>
        /// A missing setting yields an empty string, which SelectLastSelectedOrFirstCategory treats
        /// as no saved selection.
        /// </summary>
        private string GetLastSavedCategoryId()
        {
            var sectionCategory = settingsManager.FindExisitingOrCachedSetting("SelectedCategoryId", string.Empty);
            return sectionCategory?.SettingValue?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Unsubscribes before removal; an unknown id is ignored, and only the by-id map is
        /// touched.
        /// </summary>
        private void RemoveSourceContext(string sourceId)
        {
            if (sourceContextsById.TryGetValue(sourceId, out var ctx))
            {
                ctx.UnregisterEvents();
                sourceContextsById.Remove(sourceId);
            }
        }

        /// <summary>
        /// Keyed by the source's UniqueId, the same id RemoveSourceContext uses.
        /// </summary>
        private void AddSourceContext(ISearchSource source, CategoryViewModel categoryVm)
        {
            var newContext = CreateSourceContext<SearchContextViewModel>(source, categoryVm);

            sourceContextsById[source.UniqueId] = newContext;
        }

        private void UpdateState(IReadOnlyCollection<ISearchSource> searchSources)
        {
            HasSources = searchSources.Any();
        }
    }
}
