using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Threading;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.Data.Dimensional;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes;
using Melnotro.Edp.ComponentSearch.ClientWrapper.Utils;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto;
using Melnotro.Edp.ComponentSearch.View.Models;
using Melnotro.Edp.ComponentSearch.View.Properties;
using Melnotro.Edp.ComponentSearch.View.Utils;
using Melnotro.Edp.ComponentSearch.View.Utils.DragAndDrop;
using Melnotro.Edp.ComponentSearch.View.Utils.Analytics;
using Melnotro.Edp.ComponentSearch.View.ViewModels.Breadcrumps;
using Melnotro.Edp.ComponentSearch.View.ViewModels.Filters;
using Melnotro.Edp.ComponentSearch.View.Views.Controls;
using Melnotro.Edp.Interfaces;
using Melnotro.Edp.Library.Managed.Dto;
using Melnotro.Edp.Search.Common.Interfaces.Dto;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Properties;
using Melnotro.Edp.Search.Common.Interfaces.Utils;
using Melnotro.Edp.Search.Common.View;
using Melnotro.Edp.Search.Common.View.PartRequest.ViewModels.CommonTemplates;
using Melnotro.Edp.Search.Common.View.Services;
using Melnotro.Edp.Search.Common.View.Utils;
using Melnotro.Edp.Search.Common.View.ViewModels;
using Melnotro.Edp.Search.Common.View.ViewModels.Filters;
using Basic;
using DevExpress.Mvvm.Native;
using Melnotro.Common.Wpf;
using EDP;
using RT_CommonInterfaces;
using Rt_EDesignData;
using Rt_EDMS;
using RT_InterfaceListAdapter;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    using System.Threading;
    using Melnotro.Edp.ComponentSearch.Interfaces;
    using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
    using Melnotro.Edp.ComponentSearch.Interfaces.Settings;
    using Melnotro.Edp.ComponentSearch.Interfaces.Settings.Filter;
using Melnotro.Edp.ComponentSearch.Interfaces.Utils;
    using Melnotro.Edp.ComponentSearch.View.ViewModels.Interfaces;
    using Melnotro.Edp.Search.Common.Interfaces.Gui;
    using Melnotro.Edp.Search.Common.Interfaces.Benchmark;

    /// <summary>
    /// Many setters below notify dependent computed properties (HasError, IsBusy,
    /// ServerTotalTimeElapsed and others) together with their own name, so bindings on derived
    /// values refresh without separate notifications.
    /// </summary>
    public class SearchContextViewModel : NotifyPropertyChangedBase
    {
        private readonly ICommandSender commandSender;
        private readonly IComponentSearchOptionsManager optionsManager;
        private readonly ComponentSearchParameterFiltersViewModel parameterFilters;
        private readonly FilterGroupViewModelFactory filterFactory;
        private readonly ISelectedComponentsProvider selectedComponentsProvider;
        private readonly IEventManager eventManager;
        private readonly IUiDispatcher dispatcher;
        private readonly IBenchmarkLogger benchmarkLogger;
        private readonly SearchRequestParameters searchRequestParameters;
        private readonly SearchReader searchReader;
        private readonly SearchRequestFactory requestFactory;
        private readonly ComponentViewModelFactory componentViewModelFactory;
        /// <summary>
        /// SuppressSearchStart hands out blocks declared on this instance blocker; it is per
        /// instance, unlike the static FilterChangesBlocker further down.
        /// </summary>
        private readonly EventsBlocker searchBlocker = new EventsBlocker();
        /// <summary>
        /// Counts SearchInternalAsync and SearchForUnmanagedReplaceAsync runs in flight, and
        /// IsLoading is cleared only when it falls back to zero. Example: two overlapping searches
        /// raise it to 1 and then 2; when the first finishes it drops to 1 and IsLoading stays
        /// true, and only the second finishing (0) clears it.
        /// </summary>
        private int searchTasksCount;
        private bool isLoading;
        private bool isLoadingNextPage;
        /// <summary>
        /// Lazy facet task taken from the first page of the latest search; GetAvailableFilterGroups
        /// awaits it for sources that support facet counts instead of asking the category context
        /// separately.
        /// </summary>
        private Lazy<Task<SearchSourceFilters?>> facetsLoader;
        /// <summary>
        /// Request that produced the results on screen; Reset and RefreshResults set it to default,
        /// and IsFiltersApplied compares the reader's request against it.
        /// </summary>
        private SearchRequest lastResultsRequest;
        /// <summary>
        /// Set by CheckFacetsInvalidated after every first page; UpdateFacetsIfNeeded reloads
        /// facets only while this is true or the filter list is empty, unless the update is forced.
        /// </summary>
        private bool isFacetsInvalidated;

        /// <summary>
        /// Milliseconds the event manager waits before delivering "ParameterFiltersChanged" to
        /// ApplyFiltersAsync.
        /// </summary>
        private const int FiltersApplyDelay = 800;

        public SearchContextViewModel(ISearchSource searchSource,
                                      IComponentSearchOptionsManager optionsManager,
                                      SearchResultViewModel searchResultViewModel,
                                      ComponentDetailsViewModel componentDetailsViewModel,
                                      ComponentSearchViewModel componentSearchViewModel,
                                      FilterGroupViewModelFactory filterFactory,
                                      CategoriesPanelViewModel categoriesPanel,
                                      ISelectedComponentsProvider selectedComponentsProvider,
                                      ICommandSender commandSender,
                                      IEventManager eventManager,
                                      IUiDispatcher dispatcher,
                                      IBenchmarkLogger benchmarkLogger,
                                      BreadcrumpsViewModel breadcrumpPanelViewModel)
        {
            SearchResultViewModel = searchResultViewModel;
            ComponentDetailsViewModel = componentDetailsViewModel;
            ComponentSearchViewModel = componentSearchViewModel;
            this.commandSender = commandSender;
            SearchSource = searchSource;
            this.optionsManager = optionsManager;
            // The filters view model is looked up by the result key, and its RequestParameters
            // object becomes searchRequestParameters below, so filter selection and request
            // building share one object.
            parameterFilters = ParameterFiltersModelsFactory.GetFiltersViewModel(searchResultViewModel.SearchResultKey);
            this.filterFactory = filterFactory;
            this.selectedComponentsProvider = selectedComponentsProvider;
            this.eventManager = eventManager;
            this.dispatcher = dispatcher;
            this.benchmarkLogger = benchmarkLogger;
            BreadcrumpsViewModel = breadcrumpPanelViewModel;

            searchRequestParameters = parameterFilters.RequestParameters;
            // Every property change on the request parameters rebuilds the reader's request
            // without starting a search; searches are started separately by the commands and by
            // ApplyFiltersAsync.
            searchRequestParameters.PropertyChanged += SearchRequestParametersPropertyChanged;

            searchReader = new SearchReader(searchSource, benchmarkLogger, dispatcher);
            // Both factories receive this instance, so they must be created after the fields they
            // read from it are assigned above.
            componentViewModelFactory = new ComponentViewModelFactory(commandSender, this, ComponentSearchViewModel, ComponentDetailsViewModel);
            requestFactory = new SearchRequestFactory(this, categoriesPanel, searchRequestParameters);

            // FiltersApplied refreshes the breadcrumbs and the server search time; PageLoaded
            // records the page load time.
            searchReader.FiltersApplied += SearchReader_FiltersApplied;
            searchReader.PageLoaded += SearchReader_PageLoaded;

            // Resuming (loading the next page) is allowed only while IsSearchEnabled holds,
            // meaning not loading and the reader can resume, and no next-page load is already
            // running.
            var resumeSearchCommand = new AsyncCommand(ResumeSearchAsync, () => IsSearchEnabled && !IsLoadingNextPage, false, false)
            {
                ContinueOnCallerContext = true
            };
            ResumeSearchCommand = resumeSearchCommand.WithReporting(nameof(ResumeSearchCommand), this);
            // The command parameter is the typed text, passed to SearchAsync(string); the command
            // is disabled while a search is loading.
            StartSearchCommand = new AsyncCommand<string>(SearchAsync, text => !IsLoading, false, false)
                .WithReporting(nameof(StartSearchCommand), this);
            // Stop is available only while IsLoading is true.
            StopSearchCommand = new SimpleCommand(StopSearch, () => IsLoading);
            ResetAllFiltersCommand = new SimpleCommand(ResetAllFilters);

            PlaceCommand = new SimpleCommand(PlaceCommandExecute, CanExecutePlaceCommand);
            CreateOrEditPclCommand = new SimpleCommand(CreateOrEditPclCommandExecute, CanExecuteCreateOrEditPclCommand);
            ShowItemHistoryCommand = new SimpleCommand(ShowItemHistoryCommandExecute, CanExecuteShowItemHistoryCommand);
            EditCommand = new SimpleCommand(EditCommandExecute, CanExecuteEditCommand);
            ShowWithVaultExplorerCommand = new SimpleCommand(ShowWithVaultExplorerCommandExecute, CanExecuteShowWithVaultExplorerCommand);
            ChangeStateCommand = new SimpleCommand(ChangeStateExecute);

            eventManager.RegisterEventHandler("ActiveDocumentTypeChanged", ActiveDocumentTypeChanged);
            // Filter changes arrive delayed, so rapid clicks in the filter panel lead to
            // ApplyFiltersAsync after the delay rather than once per click.
            eventManager.RegisterEventHandlerDelayed("ParameterFiltersChanged", ApplyFiltersAsync, FiltersApplyDelay);
            // Selection changes initialise the selected components and refresh the Place and
            // Navigate headers.
            selectedComponentsProvider.SelectionChanged += SelectedComponents_CollectionChanged;

            PartSearchTeaser = new PartSearchTeaserViewModel();

            CreateComponentCommand = new SimpleCommand(CreateComponent, CanCreateComponent);
            CloneComponentCommand = new SimpleCommand(CloneComponentCommandExecute, CanExecuteCloneComponentCommand);
            ChangeComponentTypeCommand = new SimpleCommand(ChangeComponentType, CanChangeComponentType);
            DownloadComponentsCommand = new SimpleCommand(DownloadComponentsCommandExecute, CanDownloadComponentsCommand);
            SaveComponentToConnectedWorkspaceCommand = new SimpleCommand(SaveComponentToConnectedWorkspace, CanSaveComponentToConnectedWorkspace);
            InheritColumnSettingsCommand = new SimpleCommand(InheritColumnSettingsCommandExecute);
            DeleteComponentCommand = new SimpleCommand(DeleteComponent, CanDeleteComponent);
        }

        #region Search source and search session

        /// <summary>
        /// Maps the local library source types to their analytics counterparts; any source type
        /// missing here, such as ManagedLibrary, makes TryGetSearchSourceType fail and the search
        /// goes untracked.
        /// </summary>
        private static Dictionary<SearchSourceType, TrackSearchSourceType> searchSourceTypeMaps = new Dictionary<SearchSourceType, TrackSearchSourceType>
        {
            { SearchSourceType.IntLib, TrackSearchSourceType.IntLib },
            { SearchSourceType.SchLib, TrackSearchSourceType.SchLib },
            { SearchSourceType.PcbLib, TrackSearchSourceType.PcbLib },
            { SearchSourceType.DbLib, TrackSearchSourceType.DBLib }
        };

        /// <summary>
        /// Returns a scope that the search methods dispose at the end of a search. Managed contexts
        /// are tracked with mode and scope only while online, offline managed contexts get a no-op
        /// scope, and unmanaged contexts are tracked by source type only when that type is in
        /// searchSourceTypeMaps.
        /// </summary>
        private IDisposable TrackSearch()
        {
            if (ComponentSearchViewModel.CurrentCategoryContext.IsManaged)
            {
                if (!ComponentSearchViewModel.CurrentCategoryContext.IsOnline)
                {
                    return TryFinally.Nothing();
                }

                return ComponentSearchAnalytics.TrackSearch(GetSearchMode(), GetSearchScope());
            }

            if (!TryGetSearchSourceType(out var type))
            {
                return TryFinally.Nothing();
            }

            return ComponentSearchAnalytics.TrackSearch(type);
        }

        /// <summary>
        /// Builds a fresh request from the current parameters only to look at it: any field filter
        /// makes the search a facet search, none makes it a text search.
        /// </summary>
        private SearchMode GetSearchMode()
        {
            var filters = requestFactory.Create().Filters;
            return filters.FieldFilters.Any() ? SearchMode.Facet : SearchMode.Text;
        }

        /// <summary>
        /// The "All" category counts as a search over all components; any other category narrows
        /// the scope.
        /// </summary>
        private SearchScope GetSearchScope()
        {
            if (ComponentSearchViewModel.CurrentCategoryContext.CategoryViewModel.IsAllCategory)
            {
                return SearchScope.All;
            }

            return SearchScope.Category;
        }

        /// <summary>
        /// Reads the type from the current category context's source, not from this instance's
        /// SearchSource.
        /// </summary>
        private bool TryGetSearchSourceType(out TrackSearchSourceType type)
        {
            var sourceType = ComponentSearchViewModel.CurrentCategoryContext.SearchSource.Type;
            return searchSourceTypeMaps.TryGetValue(sourceType, out type);
        }

        #endregion
        
        private IDisposable CreatePerformanceBenchmark(string feature, IUiDispatcher dispatcher = null)
        {
            return ComponentSearchAnalytics.CreatePerformanceBenchmark(feature, dispatcher);
        }

        private IDisposable CreateServerPerformanceBenchmark(string feature, IUiDispatcher dispatcher = null)
        {
            return ComponentSearchAnalytics.CreateServerPerformanceBenchmark(feature, dispatcher);
        }
        
        #region Performance measurements

        /// <summary>
        /// Looks the "EDesignData" module up on every access; the as cast gives null when the
        /// module does not implement IEDesignDataInterface.
        /// </summary>
        private static IEDesignDataInterface EDesignDataServer => DXP.GlobalVars.Client.GetServerModuleByName("EDesignData") as IEDesignDataInterface;

        #endregion

        public ComponentViewModelFactory ComponentViewModelFactory => componentViewModelFactory;
        public readonly ISearchSource SearchSource;
        public BreadcrumpsViewModel BreadcrumpsViewModel { get; }
        public SearchResultViewModel SearchResultViewModel { get; }
        public ComponentDetailsViewModel ComponentDetailsViewModel { get; }
        public TextValueFilterViewModel SearchKeywordFilter => ComponentSearchViewModel.SearchBoxViewModel.SearchKeywordFilter;
        public ICommand ResumeSearchCommand { get; }
        public ICommand StartSearchCommand { get; }
        public ICommand StopSearchCommand { get; protected set; }
        public ICommand ResetAllFiltersCommand { get; }
        public ICommand ChangeStateCommand { get; }
        /// <summary>
        /// Find-similar mode also hides the empty-content view (CanShowEmptyContent) and strips the
        /// top fixed items from results after each search.
        /// </summary>
        public bool IsFindSimilarSearchMode => SearchSource.Type == SearchSourceType.FindSimilarComponents;

        private string errorMessage;

        public string ErrorMessage
        {
            get => errorMessage;
            set
            {
                // Clearing the message also clears the tooltip, so a stale exception text never
                // outlives its message.
                if (string.IsNullOrEmpty(value))
                {
                    ErrorToolTip = null;
                }

                SetAndNotifyChangedProperties(ref errorMessage, value, nameof(ErrorMessage), nameof(HasError), nameof(ErrorToolTip));
            }
        }

        private string errorToolTip;

        public string ErrorToolTip
        {
            get => errorToolTip;
            set => SetAndNotifyChangedProperties(ref errorToolTip, value, nameof(ErrorToolTip));
        }

        /// <summary>
        /// Subclasses can override this to show a stop command; here it is always hidden.
        /// </summary>
        public virtual bool ShowStopLoadingCommand => false;
        public bool IsFullPCLControl => EDP.Utils.IsPCLControlSupported() && EDP.Utils.IsFullPCLControlEnabled();

        private long? serverSearchTimeElapsed;

        /// <summary>
        /// Also notifies ServerTotalTimeElapsed because that total is computed from this value.
        /// </summary>
        public long? ServerSearchTimeElapsed
        {
            get => serverSearchTimeElapsed;
            set =>
                SetAndNotifyChangedProperties(ref serverSearchTimeElapsed, value,
                                              nameof(ServerSearchTimeElapsed),
                                              nameof(ServerTotalTimeElapsed));
        }

        private long? serverPageLoadTimeElapsed;

        public long? ServerPageLoadTimeElapsed
        {
            get => serverPageLoadTimeElapsed;
            set =>
                SetAndNotifyChangedProperties(ref serverPageLoadTimeElapsed, value,
                                              nameof(ServerPageLoadTimeElapsed),
                                              nameof(ServerTotalTimeElapsed));
        }

        /// <summary>
        /// Lifted nullable arithmetic: null if either value is null. Example: total 900 ms, search
        /// 300 ms, page load 200 ms gives a server total of 500 and UI time of 400. Only the
        /// TotalSearchTimeElapsed setter raises the change for this property.
        /// </summary>
        public long? UiUpdateTimeElapsed => TotalSearchTimeElapsed - ServerTotalTimeElapsed;

        /// <summary>
        /// Null unless both server times are set; ResumeSearchAsync sets the search time to 0 so a
        /// next-page load reports its page load time alone as the server total.
        /// </summary>
        public long? ServerTotalTimeElapsed => ServerPageLoadTimeElapsed + ServerSearchTimeElapsed;

        private long? totalSearchTimeElapsed;

        public long? TotalSearchTimeElapsed
        {
            get => totalSearchTimeElapsed;
            set =>
                SetAndNotifyChangedProperties(ref totalSearchTimeElapsed, value,
                                              nameof(TotalSearchTimeElapsed),
                                              nameof(UiUpdateTimeElapsed));
        }

        #region Panel Properties

        /// <summary>
        /// Reference to components grid.
        /// Set externally.
        /// </summary>
        public IComponentsGridView ComponentsGridView { get; set; }

        public bool HasError => !string.IsNullOrEmpty(ErrorMessage);

        /// <summary>
        /// Filters are hidden during the first workspace connection.
        /// </summary>
        public bool ShowFilters => !ComponentSearch.IsFirstWorkspaceConnection;

        /// <summary>
        /// Library report menu items are shown only for non-managed sources that are not server
        /// model sources, outside the model search modes.
        /// </summary>
        public bool ShowLibraryReportMenuItems => SearchSource.Type != SearchSourceType.ManagedLibrary
                                                  && !IsServerModelsSource
                                                  && IsNotModelsSearchMode;

        public ComponentSearchViewModel ComponentSearch => ComponentSearchViewModel;

        public ComponentSearchViewModel ComponentSearchViewModel { get; }

        /// <summary>
        /// Returns the details panel's item only when exactly one real item is selected; a missing
        /// details view model or selection list makes the count null, which is not 1, so null is
        /// returned.
        /// </summary>
        public ComponentViewModel SingleSelectedComponent
        {
            get
            {
                if (ComponentDetailsViewModel?.RealSelectedItems?.Count() != 1)
                {
                    return null;
                }

                return ComponentDetailsViewModel?.RealSelectedItems?.FirstOrDefault();
            }
        }

        public ComponentDragAndDropManager DragAndDropManager => ComponentSearchViewModel.DragAndDropManager;
        
        public ICommand PlaceCommand { get; }
        public ICommand CreateOrEditPclCommand { get; }
        public ICommand ShowWithVaultExplorerCommand { get; }
        public ICommand ShowItemHistoryCommand { get; }
        public ICommand CreateComponentCommand { get; }
        public ICommand DeleteComponentCommand { get; }
        public ICommand CloneComponentCommand { get; }
        public ICommand ChangeComponentTypeCommand { get; }
        public ICommand DownloadComponentsCommand { get; }
        public ICommand SaveComponentToConnectedWorkspaceCommand { get; }
        public ICommand InheritColumnSettingsCommand { get; }

        /// <summary>
        /// Falls back to "Place" whenever there is not exactly one selected component;
        /// SelectedComponents_CollectionChanged raises this property on every selection change.
        /// </summary>
        public string PlaceCommandHeader => SingleSelected?.PlaceCommandHeader
                                            ?? "Place";

        public string NavigateToHeader => SingleSelected?.NavigateToHeader
                                          ?? Resources.NavigateHeaderDefault;

        public ICommand EditCommand { get; }

        /// <summary>
        /// DbLib sources edit the symbol; every other source type shows the generic text.
        /// </summary>
        public string EditCommandText
        {
            get
            {
                if (SearchSource.Type != SearchSourceType.DbLib)
                {
                    return "Edit...";
                }

                return "Edit Symbol...";
            }
        }

        #endregion

        #region Search config properties

        /// <summary>
        /// Default page size.
        /// </summary>
        internal int DefaultPageSize { get; set; } = 100;
                
        public bool IsOnlyLatest { get; set; } = true;
        #endregion
        
        /// <summary>
        /// Works only for server search sources: it resolves the vault by the connection id, loads
        /// the latest revisions of the selected items' ItemGuids, lets the design-data popup change
        /// their lifecycle state and refreshes the panel when that call reports a change. The
        /// progress dialog is hidden in finally even if loading the revisions throws.
        /// </summary>
        private async void ChangeStateExecute()
        {
            if (!(SearchSource is IServerSearchSource serverSearchSource))
            {
                return;
            }
            IEDMS_Vault vault = EDP.Utils.GetVaultManager().GetInstalledVaultByGUID(serverSearchSource.ConnectionInfo.Id);
            IEDesignData_VaultAspectItemsPopup designDataPopup = (IEDesignData_VaultAspectItemsPopup)DXP.GlobalVars.EDesignData;
            string[] revisions = SelectedComponents.ToList().Select(c => c.ItemGuid).ToArray();
            IInterfaceListAdapter itemRevisionList = DotNetHelpers.Factory.CreateInterfaceListAdapter();
            itemRevisionList.Add(null);
            try
            {
                DialogService.ShowLoadingProgressDialog("Please, wait...", "", 200);
                // The item GUIDs go to the vault as one "|"-joined string, and the force-refresh
                // flag asks for current revisions instead of cached ones.
                foreach (IULB_ItemRevision itemRevision in vault.GetLatestRevisionsByItemGUIDs(string.Join("|", revisions), false, new TEDMS_VaultFlags(TEDMS_VaultFlag.edmsForceRefresh), null, null).GetItemRevisions().GetEnumerable<IULB_ItemRevision>())
                {
                    itemRevisionList.Add(itemRevision);
                }
            }
            finally
            {
                DialogService.HideLoadingProgressDialog();
            }
            if (designDataPopup.ChangeRevisionsState(vault, itemRevisionList.AsInterfaceList()))
            {
                ComponentSearchViewModel.RefreshCommand.Execute(null);
            }
        }

        /// <summary>
        /// Breadcrumbs show only the field filters whose Id belongs to the current parameter
        /// filters, and an empty request clears all filter crumbs. SearchInternalAsync also calls
        /// this directly after Reset to clear the crumbs when the generics panel is shown.
        /// </summary>
        private void SearchReader_FiltersApplied(SearchRequest request)
        {
            var filtersIds = new HashSet<string>(searchRequestParameters.ParameterFilters.Select(x => x.Id));
            var activeFilters = request.IsEmpty
                                    ? new List<FilterGroup>()
                                    : request.Filters.FieldFilters.Where(x => filtersIds.Contains(x.Id));

            BreadcrumpsViewModel.UpdateKeywordCrump(request.Keyword);
            BreadcrumpsViewModel.UpdateMultipleKeywordsCrumb(request.MultipleKeys?.ToList());
            BreadcrumpsViewModel.UpdateFilterCrumps(activeFilters);
            BreadcrumpsViewModel.UpdateSimilarSearchCrump(ComponentSearch.SimilarSearchOriginComponent);
            ServerSearchTimeElapsed = searchReader.SearchTimeElapsed;
        }

        private void SearchReader_PageLoaded()
        {
            ServerPageLoadTimeElapsed = searchReader.PageLoadTimeElapsed;
        }

        /// <summary>
        /// Keeps the reader's request in step with every parameter change, so IsFiltersApplied
        /// reflects the current parameters when a search is next requested.
        /// </summary>
        private void SearchRequestParametersPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var request = requestFactory.Create();
            searchReader.SetRequest(request);
        }

        /// <summary>
        /// Clears keyword, search text and filters and selects the root managed category silently
        /// before searching for the given revision GUIDs. managed is read before that switch: for
        /// an unmanaged context the GUIDs go to the context that is current after the switch and
        /// the source change runs with filter-change handling suppressed, while an already managed
        /// context searches in place.
        /// </summary>
        public async Task SearchMultipleRevisionsAsync(List<string> revisionGuids)
        {
            bool managed = ComponentSearch.CurrentCategoryContext.IsManaged;
            searchRequestParameters.Reset();
            ComponentSearch.SearchBoxViewModel.SearchText = string.Empty;
            ComponentSearch.CurrentCategoryContext.ParameterFilters.UnselectAllFilters();
            ComponentSearch.SearchSourcesViewModel.CategoriesPanel.SelectRootManagedCategorySilent();
            if (!managed)
            {
                CategoryContextViewModel context = ComponentSearch.SearchSourcesViewModel.GetCurrentContext();
                context.SearchContextViewModel.MultipleRevisionGuids = revisionGuids;
                context.SuppressFiltersChange();
                await ComponentSearch.OnSearchSourceChangedAsync();
                context.UnSuppressFiltersChange();
            }
            else
            {
                MultipleRevisionGuids = revisionGuids;
                await SearchAsync();
            }
        }

        #region Search

        /// <summary>
        /// Returns without searching when the reader's request equals the one behind the displayed
        /// results. Builds a request only when the reader has none, then starts the part search
        /// teaser with the keyword and selected filter values.
        /// </summary>
        public async Task SearchAsync()
        {
            if (IsFiltersApplied)
            {
                return;
            }
            ResetElapsedTimeValues();
            if (searchReader.Request.IsEmpty)
            {
                var request = requestFactory.Create();
                searchReader.SetRequest(request);
            }
            await SearchInternalAsync().ConfigureAwait(true);
            TryGetInfoFromPartSearch(GetSearchTextToPartSearchInfo());
        }

        /// <summary>
        /// Cancels only the token source of the most recent search, since each search replaces
        /// searchCancellation, then raises CancellationRequested.
        /// </summary>
        public void StopSearch()
        {
            searchCancellation.Cancel();
            CancellationRequested?.Invoke();
        }

        #endregion

        #region Events

        public event Action CancellationRequested;

        #endregion

        /// <summary>
        /// Removes the six handlers attached in the constructor and empties the shared selection,
        /// so a discarded context no longer reacts to events or holds selected components.
        /// </summary>
        public void UnregisterEventHandlers()
        {
            searchRequestParameters.PropertyChanged -= SearchRequestParametersPropertyChanged;
            selectedComponentsProvider.SelectionChanged -= SelectedComponents_CollectionChanged;

            searchReader.FiltersApplied -= SearchReader_FiltersApplied;
            searchReader.PageLoaded -= SearchReader_PageLoaded;
            eventManager.UnregisterEventHandler("ActiveDocumentTypeChanged", ActiveDocumentTypeChanged);
            eventManager.UnregisterEventHandler("ParameterFiltersChanged", ApplyFiltersAsync);

            selectedComponentsProvider.SelectedComponents.Clear();
        }

        /// <summary>
        /// Event manager handlers return a Task; the work here is synchronous, so a completed task
        /// is returned.
        /// </summary>
        private Task ActiveDocumentTypeChanged()
        {
            RaiseSelectedCommandsStateChanged();
            return Task.FromResult(0);
        }

        /// <summary>
        /// The first selected item is initialised as independent; with several selected, the rest
        /// are initialised without that flag and the last is then initialised again as independent.
        /// Example: selection A, B, C gives A(true), B(false), C(false), C(true).
        /// </summary>
        private void SelectedComponents_CollectionChanged(object sender, EventArgs e)
        {
            SelectedComponents.FirstOrDefault()?.EnsureInitialized(ensureIndependent: true);

            if (IsMultiSelected)
            {
                foreach (var component in SelectedComponents.Skip(1))
                {
                    component.EnsureInitialized(ensureIndependent: false);
                }
                SelectedComponents.Last().EnsureInitialized(ensureIndependent: true);
            }
            
            RaisePropertyChanged(nameof(PlaceCommandHeader));
            RaisePropertyChanged(nameof(NavigateToHeader));
        }

        /// <summary>
        /// The blocker is static, so a block declared through any instance stops filter analytics
        /// in ApplyFiltersAsync for every instance until it is disposed.
        /// </summary>
        public IDisposable SuppressFilterChangesTracking()
        {
            return FilterChangesBlocker.DeclareBlock();
        }

        private static readonly EventsBlocker FilterChangesBlocker = new EventsBlocker();

        private IEnumerable<ComponentViewModel> SelectedComponents => selectedComponentsProvider.SelectedComponents;

        /// <summary>
        /// Count() enumerates the provider's collection on each call; a null collection makes both
        /// comparisons false, so neither single nor multi selection holds.
        /// </summary>
        private bool IsSingleSelected => SelectedComponents?.Count() == 1;
        private bool IsMultiSelected => SelectedComponents?.Count() > 1;

        private ComponentViewModel SingleSelected => !IsSingleSelected
                                                         ? null
                                                         : selectedComponentsProvider.GetSelectedComponent();
        public bool IsOnline => ComponentSearchViewModel.IsOnline;
        /// <summary>
        /// Full mode uses the docked filters panel state and compact mode the popup state;
        /// UpdateFacetsIfNeeded loads facets only when the relevant one is open.
        /// </summary>
        private bool FiltersAreVisible =>
            !ComponentSearchViewModel.InCompactMode && FiltersExpanded
            || ComponentSearchViewModel.InCompactMode && FiltersPopupExpanded;

        private bool IsNotReplaceMode => ComponentSearchViewModel.Mode != ComponentsPanelMode.Replace;

        public bool IsNotModelsSearchMode =>
            ComponentSearchViewModel.Mode != ComponentsPanelMode.ServerModelsSearch
            && ComponentSearchViewModel.Mode != ComponentsPanelMode.SimModelsSearch;

        public bool IsServerModelsSource => SearchSource is IServerModelsSearchSource;

        /// <summary>
        /// True for every source that is not a server models source, and for model sources only
        /// when the kind is SimModel.
        /// </summary>
        public bool IsPlacementAvailable => !(SearchSource is IServerModelsSearchSource modelsSource) || modelsSource.Kind == ModelKind.SimModel;

        public bool IsGlobalLibrarySource => SearchSource is IServerSearchSource { ConnectionInfo.IsGlobalLibrary: true };

        /// <summary>
        /// Model sources create a new model next to the selected one; every other source goes
        /// through the command sender.
        /// </summary>
        private void CreateComponent()
        {
            if (SearchSource is IServerModelsSearchSource modelsSearchSource)
            {
                CreateNewModel(modelsSearchSource);
                return;
            }

            commandSender.CreateComponent();
        }

        /// <summary>
        /// Needs a selected component to take the folder from its revision info and the vault from
        /// its source. The content type is picked from the model kind, and kinds outside the switch
        /// leave it empty so nothing is created. The create call runs through the UI dispatcher
        /// because it follows an await.
        /// </summary>
        private async void CreateNewModel(IServerModelsSearchSource modelsSearchSource)
        {
            ComponentViewModel selectedComponent = SelectedComponents.FirstOrDefault();
            if (selectedComponent != null)
            {
                var component = await selectedComponent.Component.GetRevisionInfoAsync();
                string folderGuid = component.FolderId;
                string vaultGuid = selectedComponent.SourceGuid;
                string contentTypeGuid = string.Empty;
                switch (modelsSearchSource.Kind)
                {
                    case ModelKind.Simulation:
                        contentTypeGuid = "CB09A478-E317-11DF-B822-12313F0024A2";
                        break;
                    case ModelKind.SignalIntegrity:
                        contentTypeGuid = "CB22DA24-E317-11DF-B822-12313F0024A2";
                        break;
                    case ModelKind.SimModel:
                        contentTypeGuid = "5BD1A559-DFAC-47AA-8F8F-3BCD7B78C628";
                        break;
                }
                if (!String.IsNullOrEmpty(contentTypeGuid))
                {
                    dispatcher.Invoke((Func<CommandResult>) (() =>
                    {
                        return commandSender.CreateModel(vaultGuid, folderGuid, contentTypeGuid);
                    }));
                }
            }
        }

        private bool CanCreateComponent()
        {
            // Creation needs the normal component mode, a connection, an editors license and a
            // managed or using-components source.
            return IsNotReplaceMode
                   && IsNotModelsSearchMode
                   && ComponentSearchViewModel.IsOnline
                   && ComponentSearchViewModel.GetIsEditorsLicenseValue()
                   && (SearchSource.Type == SearchSourceType.ManagedLibrary ||
                       SearchSource.Type == SearchSourceType.UsingComponents);
        }

        private bool CanDeleteComponent()
        {
            return IsNotReplaceMode
                   && IsNotModelsSearchMode
                   && ComponentSearchViewModel.IsOnline
                   && ComponentSearchViewModel.GetIsEditorsLicenseValue()
                   && SelectedComponents.Any();
        }

        /// <summary>
        /// Keeps only selected items with an ItemGuid and one item per ItemGuid, then deletes them
        /// on the first item's server with item GUIDs and revision HRIDs passed in matching order.
        /// Example: A(item1), B(item1), C(no item) reduces to A alone; an empty result returns
        /// without a call.
        /// </summary>
        private void DeleteComponent()
        {
            var selected = SelectedComponents
                           ?.Where(c => !string.IsNullOrEmpty(c.ItemGuid)) // Independent only
                           .GroupBy(c => c.ItemGuid) // Skip same independent components
                           .Select(g => g.First())
                           .ToList();
            if (!(selected?.Count > 0))
            {
                return;
            }
            var serverGuid = selected.First().SourceGuid;
            EDesignDataServer.DeleteComponents(true, serverGuid, selected.Select(c => c.ItemGuid).ToWideStrings(), selected.Select(c => c.Component.RevisionHrid).ToWideStrings());
        }
        

        private void CloneComponentCommandExecute()
        {
            SingleSelected?.CloneCommand.Execute(null);
        }

        private bool CanExecuteCloneComponentCommand()
        {
            return IsNotReplaceMode
                   && IsNotModelsSearchMode
                   && IsSingleSelected
                   && ComponentSearchViewModel.IsOnline
                   && ComponentSearchViewModel.GetIsEditorsLicenseValue()
                   && SearchSource.Type == SearchSourceType.ManagedLibrary;
        }

        /// <summary>
        /// The server is taken from the first selected component, and the revision Guid of every
        /// selected component is sent for download.
        /// </summary>
        private void DownloadComponentsCommandExecute()
        {
            var serverGuid = SelectedComponents?.FirstOrDefault()?.SourceGuid;
            if (string.IsNullOrEmpty(serverGuid))
            {
                return;
            }
            CommandHelper.RunCommand(() => commandSender.DownloadComponents(serverGuid, SelectedComponents.Select(c => c.Guid)), true);
        }

        private bool CanDownloadComponentsCommand()
        {
            return IsNotReplaceMode
                   && IsNotModelsSearchMode
                   && ComponentSearchViewModel.IsOnline
                   && SearchSource.Type == SearchSourceType.ManagedLibrary;
        }

        /// <summary>
        /// Uses the first selected component and returns when it lacks a source or revision Guid;
        /// the can-execute check already requires exactly one selection.
        /// </summary>
        private void SaveComponentToConnectedWorkspace()
        {
            var selectedComponent = SelectedComponents?.FirstOrDefault();
            if (selectedComponent == null ||
                string.IsNullOrEmpty(selectedComponent.SourceGuid) ||
                string.IsNullOrEmpty(selectedComponent.Guid))
            {
                return;
            }

            CommandHelper.RunCommand(
                () => commandSender.SaveComponentToConnectedWorkspace(selectedComponent.SourceGuid,
                                                                      selectedComponent.ItemGuid,
                                                                      selectedComponent.Guid),
                true);
        }

        private bool CanSaveComponentToConnectedWorkspace()
        {
            return IsNotReplaceMode
                   && IsNotModelsSearchMode
                   && IsSingleSelected
                   && ComponentSearchViewModel.IsOnline
                   && SearchSource.Type == SearchSourceType.ManagedLibrary;
        }

        /// <summary>
        /// Moves the selected items into the current category's component type on the first item's
        /// server. When the command runs, any error text is shown in a message box and the content
        /// is refreshed after a delay in either case.
        /// </summary>
        private void ChangeComponentType()
        {
            var serverGuid = SelectedComponents?.FirstOrDefault()?.SourceGuid;
            if (string.IsNullOrEmpty(serverGuid))
            {
                return;
            }
            var categoryGuid = ComponentSearchViewModel.CurrentCategoryContext.CategoryViewModel.Guid;
            var error = string.Empty;
            if (CommandHelper.RunCommand(
                () => commandSender.BatchItemComponentTypeChange(serverGuid, SelectedComponents.Select(c => c.ItemGuid), categoryGuid, out error),
                false))
            {
                if (!string.IsNullOrEmpty(error))
                {
                    Melnotro.Controls.Wpf.MessageBox.Show(error, "Component type change error");
                }

                ComponentSearchViewModel.RefreshContentWithDelay();
            }
        }
        
        private bool CanChangeComponentType()
        {
            return ComponentSearchViewModel.IsOnline && SearchSource.Type == SearchSourceType.ManagedLibrary;
        }

        #region PlaceCommand

        private bool CanExecutePlaceCommand()
        {
            // The context menu passes PlacementInvokeMethod.ContextMenu so the item decides
            // whether it can place from that entry point.
            return IsNotReplaceMode && IsNotModelsSearchMode
                                    && (SingleSelected?.PlaceCommand
                                                      ?.CanExecute(PlacementInvokeMethod.ContextMenu)
                                     ?? false);
        }

        private void PlaceCommandExecute()
        {
            SingleSelected?.PlaceCommand.Execute(PlacementInvokeMethod.ContextMenu);
        }

        #endregion

        #region CreateOrEditPclCommand

        /// <summary>
        /// Enabled when the selected item can create or edit its PCL itself, or, with full PCL
        /// control on, when the general edit command is allowed.
        /// </summary>
        private bool CanExecuteCreateOrEditPclCommand()
        {
            return ComponentSearchViewModel.IsOnline
                   && ((SingleSelected?.CreateOrEditPclCommand.CanExecute(null) ?? false)
                       || (IsFullPCLControl && CanExecuteEditCommand()));
        }

        /// <summary>
        /// Prefers the item's own PCL command and falls back to editing only when that is
        /// unavailable and full PCL control is enabled.
        /// </summary>
        private void CreateOrEditPclCommandExecute()
        {
            if (SingleSelected?.CreateOrEditPclCommand.CanExecute(null)==true)
            {
                SingleSelected?.CreateOrEditPclCommand.Execute(null);
            }
            else if (IsFullPCLControl)
            {
                EditCommandExecute();
            }
        }

        #endregion

        #region ShowWithVaultExplorerCommand

        private bool CanExecuteShowWithVaultExplorerCommand()
        {
            // Global library sources never offer the vault explorer, whatever the item reports.
            return !IsGlobalLibrarySource && (SingleSelected?.ShowWithVaultExplorerCommand.CanExecute(null) ?? false);
        }

        private void ShowWithVaultExplorerCommandExecute()
        {
            SingleSelected?.ShowWithVaultExplorerCommand.Execute(null);
        }

        #endregion

        #region ShowItemHistoryCommand

        private bool CanExecuteShowItemHistoryCommand()
        {
            return ComponentSearchViewModel.IsOnline && (SingleSelected?.ShowItemHistoryCommand.CanExecute(null) ?? false);
        }

        private void ShowItemHistoryCommandExecute()
        {
            SingleSelected?.ShowItemHistoryCommand?.Execute(null);
        }

        #endregion

        #region EditCommand

        /// <summary>
        /// Global library sources, and managed contexts that are offline or lack an editors
        /// license, cannot edit. Otherwise every selected item's EditCommand must be executable;
        /// All returns true for an empty selection, so then only the mode checks decide.
        /// </summary>
        private bool CanExecuteEditCommand()
        {
            var currentContext = ComponentSearchViewModel.CurrentCategoryContext;
            
            if (IsGlobalLibrarySource
                || ((currentContext?.IsManaged ?? false)
                    && (!ComponentSearchViewModel.IsOnline || !ComponentSearchViewModel.GetIsEditorsLicenseValue())))
            {
                return false;
            }
            
            return IsNotReplaceMode && IsNotModelsSearchMode &&
                   SelectedComponents.All(component => component.EditCommand?.CanExecute(null) ?? false);
        }

        /// <summary>
        /// With several items selected they are edited in one batch as (ItemGuid, Guid) pairs on
        /// the first item's server; otherwise the single selected item's own edit command runs.
        /// </summary>
        private async void EditCommandExecute()
        {
            if (IsMultiSelected)
            {
                var serverGuid = SelectedComponents?.FirstOrDefault()?.SourceGuid;
                await commandSender.BatchEditRevision(serverGuid, SelectedComponents.Select(c => new KeyValuePair<string, string>(c.ItemGuid, c.Guid)).ToArray());
            }
            else
            {
                SingleSelected?.EditCommand.Execute(null);
            }
        }

        #endregion

        #region ApplyFiltersAsync

        /// <summary>
        /// Runs after the filter-change delay: it reports the selection change (tracking analytics
        /// unless FilterChangesBlocker is active) and saves filter settings before the
        /// IsFiltersApplied check, so settings persist even when no search follows. An unchanged
        /// request cancels the UX benchmark action and returns. A cancelled search clears the
        /// error, and any other exception becomes ErrorMessage.
        /// </summary>
        public async Task ApplyFiltersAsync()
        {
            using (CreateServerPerformanceBenchmark("CS.ApplyFilters"))
            using (var benchmark = CreateUxBenchmark("Apply Filters", elapsed => TotalSearchTimeElapsed = elapsed))
            {
                try
                {
                    parameterFilters?.OnSelectionChanged(name =>
                                                         {
                                                             if (!FilterChangesBlocker.EventsBlocked)
                                                             {
                                                                 ComponentSearchAnalytics.TrackFilter(name);
                                                             }
                                                         });
                    SaveFiltersSettings();

                    if (IsFiltersApplied)
                    {
                        benchmark.CancelAction();
                        return;
                    }

                    ComponentSearch.SkipAdoptionLogic();
                    await SearchAsync().ConfigureAwait(true);
                }
                catch (OperationCanceledException)
                {
                    ErrorMessage = string.Empty;
                }
                catch(Exception e)
                {
                    ErrorMessage = ErrorExtensions.GetErrorMessage(e);
                }
            }
        }

        #endregion

        /// <summary>
        /// Settings are stored under the current source key and built from the shared request
        /// parameters, so saved filters match what the next request will use.
        /// </summary>
        public void SaveFiltersSettings()
        {
            var searchSourceKey = ComponentSearchViewModel.CurrentCategoryContext.GetCurrentSearchSourceKey();
            FiltersSettings settings = BuildSettings();
            optionsManager.SaveFiltersSettings(searchSourceKey, settings);
        }

        /// <summary>
        /// Favourite flags are stored under their own options key, apart from the filter selection.
        /// </summary>
        public void SaveFavoriteFiltersSettings()
        {
            var un = ComponentSearchViewModel.CurrentCategoryContext.GetFavoriteFiltersOptionsKey();
            var settings = new FavoriteFiltersSettings(parameterFilters.GetIsFavoriteSettings());
            optionsManager.SaveFavoriteFiltersSettings(un, settings);
        }

        private FiltersSettings BuildSettings()
        {
            return new FiltersSettings(searchRequestParameters);
        }

        public IDisposable SuppressSearchStart()
        {
            return searchBlocker.DeclareBlock();
        }
        
        /// <summary>
        /// Pairs with EndContextUpdate, which ends the details update and then searches for the new
        /// context.
        /// </summary>
        public void BeginContextUpdate()
        {
            ComponentDetailsViewModel.BeginContextUpdate();
        }

        /// <summary>
        /// async void, so every exception is caught here and turned into ErrorMessage;
        /// TaskCanceledException derives from OperationCanceledException and both only clear the
        /// error. The request is rebuilt for the new context and a search runs only if it differs
        /// from the displayed one. IsLoading is forced to false in finally whatever happened.
        /// </summary>
        public async void EndContextUpdate()
        {
            try
            {
                using (var benchmark = CreateUxBenchmark("Context Update", elapsed => TotalSearchTimeElapsed = elapsed))
                {
                    RaisePropertyChanged(nameof(IsSearchEnabled));
                    RaisePropertyChanged(nameof(ComponentDetailsViewModel));
                    ComponentDetailsViewModel.EndContextUpdate();

                    var request = requestFactory.Create();
                    searchReader.SetRequest(request);

                    if (!IsFiltersApplied)
                    {
                        await SearchAsync().ConfigureAwait(true);
                    }
                    else
                    {
                        ComponentSearchViewModel.RaiseSpecialOptionsPanelNotifications();
                        benchmark.CancelAction();
                    }
                }
            }
            catch (TaskCanceledException)
            {
                ErrorMessage = string.Empty;
            }
            catch (OperationCanceledException)
            {
                ErrorMessage = string.Empty;

            }
            catch (Exception exception)
            {
                ErrorMessage = ErrorExtensions.GetErrorMessage(exception);
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Equality is SearchRequest's own Equals; after Reset or RefreshResults lastResultsRequest
        /// is default, so any non-default request counts as not applied.
        /// </summary>
        public bool IsFiltersApplied => searchReader.Request.Equals(lastResultsRequest);

        public bool IsLoading
        {
            get => isLoading;
            // Also notifies IsBusy and CanShowEmptyContent, which are derived from it.
            set => SetAndNotifyChangedProperties(ref isLoading, value,
                                                 nameof(IsLoading),
                                                 nameof(IsBusy),
                                                 nameof(CanShowEmptyContent));
        }

        public bool IsLoadingNextPage
        {
            get => isLoadingNextPage;
            private set => SetAndNotifyChangedProperties(ref isLoadingNextPage, value, nameof(IsLoadingNextPage), nameof(IsBusy));
        }
        
        public bool IsBusy => IsLoading || IsLoadingNextPage;

        private bool filtersExpanded;

        /// <summary>
        /// Facets are updated only when the value actually changes, so opening the panel can load
        /// facets that were deferred while it was closed.
        /// </summary>
        public bool FiltersExpanded
        {
            get => filtersExpanded;
            set
            {
                if (SetFiltersExpandedValue(value))
                {
                    UpdateFacetsIfNeeded().FireAndForget();
                }
            }
        }

        /// <summary>
        /// Sets the value without triggering a facet update, for callers that restore panel state.
        /// </summary>
        internal bool SetFiltersExpandedValue(bool value)
        {
            return Set(ref filtersExpanded, value, nameof(FiltersExpanded));
        }

        public bool AnySelectedFilters => parameterFilters?.HasSelected ?? false;

        private bool filtersPopupExpanded;

        public bool FiltersPopupExpanded
        {
            get => filtersPopupExpanded;
            // SetAndRun triggers the facet update, as in FiltersExpanded, when the compact popup
            // opens or closes.
            set => SetAndRun(ref filtersPopupExpanded, value, () => UpdateFacetsIfNeeded().FireAndForget());
        }

        public PartSearchTeaserViewModel PartSearchTeaser { get; }

        #region Part Requests

        public bool HasAvailablePartRequestWorkFlow => IsOnline && ComponentSearchViewModel.PartRequestCommands.Any();

        public bool SinglePartRequestWorkFlowAvailable => ComponentSearchViewModel.PartRequestCommands.Count() == 1;

        /// <summary>
        /// Returns a command only when online with exactly one part request workflow; with none or
        /// several, null is returned.
        /// </summary>
        public ICommand SinglePartRequestCommand
        {
            get
            {
                if (!HasAvailablePartRequestWorkFlow || !SinglePartRequestWorkFlowAvailable)
                {
                    return null;
                }

                return ComponentSearchViewModel.PartRequestCommands.First().Command;
            }
        }
        #endregion

        public string Keyword
        {
            // Writing the keyword goes through the request parameters, whose PropertyChanged
            // rebuilds the reader's request.
            get => searchRequestParameters.Keyword;
            set => searchRequestParameters.Keyword = value;
        }

        public List<string> MultipleRevisionGuids
        {
            get => searchRequestParameters.MultipleKeys;
            set => searchRequestParameters.MultipleKeys = value;
        }

        /// <summary>
        /// Unlike SearchAsync(), this has no IsFiltersApplied check, so submitting the same text
        /// again re-runs the search. Grid settings are saved first and the keyword is set before
        /// searching, so the rebuilt request carries the new text.
        /// </summary>
        public async Task SearchAsync(string text)
        {
            ComponentSearchViewModel.CurrentCategoryContext.SaveGridAreaSettingsForCurrentContext(false);
            Keyword = text;
            PartSearchTeaser.SearchString = text;

            using (CreateUxBenchmark("Search", elapsed => TotalSearchTimeElapsed = elapsed))
            {
                ResetElapsedTimeValues();
                SearchKeywordFilter.Text = text;
                await SearchInternalAsync().ConfigureAwait(true);
                TryGetInfoFromPartSearch(GetSearchTextToPartSearchInfo());
            }
        }

        /// <summary>
        /// Setting an empty text clears the tooltip in the ErrorMessage setter, and the next line
        /// then sets it from the exception.
        /// </summary>
        public void SetError(string text, Exception exception)
        {
                ErrorMessage = text;
                ErrorToolTip = exception != null ? exception.Message : null;
        }

        /// <summary>
        /// Joins the keyword with the selected filter values. Example: keyword "LM317" with
        /// selected values "TO-220" and "1.5A" gives "LM317 TO-220 1.5A"; with no filters selected
        /// the result ends in a space. Any failure while reading the groups falls back to the
        /// keyword alone.
        /// </summary>
        private string GetSearchTextToPartSearchInfo()
        {
            try
            {
                string parameters = string.Join(" ", parameterFilters.Groups
                                                                     .SelectMany(g => g.Values)
                                                                     .Where(value => value.IsSelected)
                                                                     .Select(value => value.Value.Value));
                var queryParams = new[] { Keyword, parameters };

                return string.Join(" ", queryParams);
            }
            catch (Exception)
            {
                return Keyword;
            }
        }

        /// <summary>
        /// Clearing lastResultsRequest makes the next SearchAsync run even if the request is
        /// rebuilt with the same content.
        /// </summary>
        public void Reset()
        {
            searchReader.Reset();
            ComponentSearchViewModel.SearchBoxViewModel.SearchText = string.Empty;
            SearchResultViewModel.ResetState();
            lastResultsRequest = default;
        }

        public long? TotalFound { get; set; }

        /// <summary>
        /// Depends on the reader being able to resume, so the resume command is offered only when
        /// more pages exist.
        /// </summary>
        public bool IsSearchEnabled => !this.IsLoading && searchReader.CanResumeSearch;

        private string fixedAreaHeader;

        public string FixedAreaHeader
        {
            get => fixedAreaHeader;
            set => Set(ref fixedAreaHeader, value);
        }

        private string resultsAreaHeader;
        
        public string ResultsAreaHeader
        {
            get => resultsAreaHeader;
            set => Set(ref resultsAreaHeader, value);
        }

        private bool isFixedRowsHeadersVisible;

        public bool IsFixedRowsHeadersVisible
        {
            get => isFixedRowsHeadersVisible;
            set => Set(ref isFixedRowsHeadersVisible, value);
        }

        /// <summary>
        /// Hidden while loading and in find-similar mode.
        /// </summary>
        public bool CanShowEmptyContent => !IsLoading && !IsFindSimilarSearchMode;

        /// <summary>
        /// Replaced at the start of each search; the initial instance gives StopSearch and
        /// ResumeSearchAsync a token before any search has run.
        /// </summary>
        private CancellationTokenSource searchCancellation = new CancellationTokenSource();
        /// <summary>
        /// Runs one first-page search: it clears error, results and modified flags, loads generics,
        /// fetches a page sized by MeasurePageSize, shows it, records lastResultsRequest and
        /// restores or sets the selection. Cancellation ends it silently, and the finally clears
        /// IsLoading only when no other search is still running.
        /// </summary>
        internal async Task SearchInternalAsync()
        {
            // The using scopes are disposed in reverse order, so search tracking ends before the
            // benchmarks close.
            using (CreateSearchBenchmark(ComponentSearchViewModel.CurrentCategoryContext.IsManaged))
            using (new Benchmark(benchmarkLogger, "SearchInternal"))
            using (TrackSearch())
            {
                try
                {
                    IsLoading = true;
                    Interlocked.Increment(ref searchTasksCount);

                    var cancellation = new CancellationTokenSource();
                    searchCancellation = cancellation;
                    // Only handlers subscribed at this moment are tied to this token; later
                    // subscribers are reached only through StopSearch's direct invoke.
                    if (CancellationRequested != null)
                    {
                        cancellation.Token.Register(CancellationRequested);
                        
                    }

                    // Settings are saved before ResetState so the current grid layout is not lost
                    // when results are cleared.
                    SearchResultViewModel.SaveSettings();

                    ErrorMessage = null;
                    // The keyword enters the search history before the page loads, so it is
                    // recorded even if the search is cancelled.
                    SearchHistoryService.GetSearchHistoryService(SearchModuleType.ComponentSearch).AddSearchStringToTheHistory(searchRequestParameters.Keyword);
                    SearchResultViewModel.ResetState();
                    parameterFilters.ClearModified();


                    await ComponentSearchViewModel.LoadGenerics();
                    // When the generics panel takes over, results are cleared and the breadcrumbs
                    // are updated from the now default request; no page is loaded and
                    // lastResultsRequest stays default.
                    if (ComponentSearchViewModel.GenericPanelVisibilityConditionsAreMet() && ComponentSearchViewModel.GenericComponentsTileViewModel.IsAvailable)
                    {
                        Reset();
                        SearchReader_FiltersApplied(lastResultsRequest);
                        return;
                    }

                    var page = await searchReader.GetPageAsync(MeasurePageSize(), cancellation.Token);
                    // A cancel that arrives while GetPageAsync completes still discards the page
                    // instead of showing it.
                    cancellation.Token.ThrowIfCancellationRequested();

                    // Compared with the previous request before lastResultsRequest is overwritten
                    // two lines below; this order is what lets facets be kept for an unchanged
                    // request.
                    CheckFacetsInvalidated(lastResultsRequest, page.Request);
                    SetPageResult(page, true);

                    ProcessSearchResultErrors(page);
                    lastResultsRequest = page.Request;

                    // Either the selection saved for restoring or the first result; the last
                    // selected item is scrolled into view.
                    var foundItems = GetSpecificOrFirstComponent();
                    if (foundItems != null)
                    {
                        HighlightFoundItems(foundItems);
                        ScrolledToItem(foundItems.Last());
                    }

                    if (IsFindSimilarSearchMode)
                    {
                        RemoveTopFixedFromResults();
                    }
                }
                catch (OperationCanceledException)
                {
                }
                finally
                {
                    if (Interlocked.Decrement(ref searchTasksCount) == 0)
                    {
                        IsLoading = false;
                        PanelStartupPerformanceTracker.TrackPanelIsReadyToUse();
                    }
                    ComponentSearchViewModel.RaiseSpecialOptionsPanelNotifications();
                }
            }
        }

        private void ScrolledToItem(object o)
        {
            if (o != null)
            {
                ComponentsGridView?.ScrollIntoView(o);
            }
        }

        /// <summary>
        /// Facets are invalid when there was no previous request, or when filters, keyword or
        /// IncludeFiltersInResult differ; a null new keyword is compared as empty. Example:
        /// previous "res" and new "res" with equal filters and the same flag leave facets valid.
        /// </summary>
        private void CheckFacetsInvalidated(SearchRequest lastRequest, SearchRequest newRequest)
        {
            var keyword = newRequest.Keyword ?? string.Empty;
            isFacetsInvalidated = lastRequest.IsEmpty
                                  || !newRequest.Filters.Equals(lastRequest.Filters)
                                  || !keyword.Equals(lastRequest.Keyword)
                                  || newRequest.IncludeFiltersInResult != lastRequest.IncludeFiltersInResult;
        }

        /// <summary>
        /// Returns at once if a search is already loading. Always builds a fresh request with the
        /// measured page size, reloads grid settings for the context and sets
        /// ReplacementOriginComponent from the selector; unlike SearchInternalAsync it neither
        /// restores selection nor highlights items.
        /// </summary>
        internal async Task SearchForUnmanagedReplaceAsync(Func<IEnumerable<ComponentViewModel>, ComponentViewModel> foundItemSelector = null)
        {
            if (isLoading) return;
            using (new Benchmark(benchmarkLogger, "SearchInternal"))
            using (TrackSearch())
            {
                try
                {
                    IsLoading = true;
                    Interlocked.Increment(ref searchTasksCount);

                    var cancellation = new CancellationTokenSource();
                    searchCancellation = cancellation;

                    ErrorMessage = null;
                    // An empty string is added to the search history here rather than the keyword.
                    SearchHistoryService.GetSearchHistoryService(SearchModuleType.ComponentSearch).AddSearchStringToTheHistory(string.Empty);
                    parameterFilters.ClearModified();

                    var pageSize = MeasurePageSize();
                    var request = requestFactory.Create(pageSize);
                    searchReader.SetRequest(request);
                    var page = await searchReader.GetPageAsync(pageSize, cancellation.Token).ConfigureAwait(true);
                    cancellation.Token.ThrowIfCancellationRequested();

                    SearchResultViewModel.ReloadSearchResultSettingsForCurrentContext();
                    SetPageResult(page, true);

                    ProcessSearchResultErrors(page);
                    lastResultsRequest = page.Request;

                    ComponentSearchViewModel.ReplacementOriginComponent = GetSpecificComponent(foundItemSelector);

                    if (IsFindSimilarSearchMode)
                    {
                        RemoveTopFixedFromResults();
                    }
                }
                catch (OperationCanceledException)
                {
                }
                finally
                {
                    if (Interlocked.Decrement(ref searchTasksCount) == 0)
                    {
                        IsLoading = false;
                    }
                }
            }
        }

        /// <summary>
        /// Null when there are no results or no selector; the caller's selector decides which found
        /// component becomes the replacement origin.
        /// </summary>
        private ComponentViewModel GetSpecificComponent(Func<IList<ComponentViewModel>, ComponentViewModel> foundItemSelector = null)
        {
            if (!SearchResultViewModel.FoundComponents.Any()) return null;
            if (foundItemSelector == null) return null;
            return foundItemSelector(SearchResultViewModel.FoundComponents);
        }

        /// <summary>
        /// Prefers the restored selection; otherwise a one-item list with the selector's pick, or
        /// the first result when there is no selector or it returns null.
        /// </summary>
        private IList<ComponentViewModel> GetSpecificOrFirstComponent(Func<IList<ComponentViewModel>, ComponentViewModel> foundItemSelector = null)
        {
            if (!SearchResultViewModel.FoundComponents.Any()) return null;
            var selection = GetRestoredSelection();
            if (selection.Any())
            {
                return selection;
            }
            return new List<ComponentViewModel> { foundItemSelector?.Invoke(SearchResultViewModel.FoundComponents) ?? SearchResultViewModel.FoundComponents.FirstOrDefault() };
        }

        /// <summary>
        /// Managed results are matched by component Guid, unmanaged ones by their unique key. When
        /// unmanaged matching finds a different number of items and the source has no local library
        /// key fields, matching falls back to grid index. With no match the first result is used,
        /// and the pending restore list is cleared so it applies only once.
        /// </summary>
        private IList<ComponentViewModel> GetRestoredSelection()
        {
            var itemsToRestore = ComponentSearchViewModel.ItemSelectionsToRestore;
            if (itemsToRestore == null || !itemsToRestore.Any())
            {
                return new List<ComponentViewModel>();
            }

            var foundedItems = SearchResultViewModel.FoundComponents;
            List<ComponentViewModel> selectedItems;
            if (ComponentSearchViewModel.CurrentCategoryContext.IsManaged)
            {
                selectedItems = foundedItems.Where(c => itemsToRestore.Any(i => string.Equals(i.ItemId, c.Component.Guid, StringComparison.InvariantCulture))).ToList();
            }
            else
            {
                selectedItems = foundedItems.Where(c => itemsToRestore.Any(i => i.ItemId == ComponentKeyBuilder.BuildComponentUniqueKey(c.Component, SearchSource))).ToList();
                
                if (selectedItems.Count != itemsToRestore.Count
                    && !ComponentKeyBuilder.HasLocalLibraryKeyFields(SearchSource))
                {
                    // Example: restore entries with IndexInGrid 3 and 7 select the components at
                    // positions 3 and 7 of the found list.
                    selectedItems = foundedItems.Where(c => itemsToRestore.Any(i => i.IndexInGrid == foundedItems.IndexOf(c))).ToList();
                }
            }

            var result = !selectedItems.Any()
                             ? foundedItems.Any() ? new List<ComponentViewModel>() { foundedItems.FirstOrDefault() } : new List<ComponentViewModel>()
                             : selectedItems;

            ComponentSearchViewModel.ItemSelectionsToRestore = null;
            return result;
        }

        /// <summary>
        /// Some of searched components or all of them belong to fixed items, remove it.
        /// </summary>
        private void RemoveTopFixedFromResults()
        {
            // In find-similar mode the fixed items are shown separately, so removing them here
            // keeps them from appearing twice.
            SearchResultViewModel.RemoveAll(ComponentSearchViewModel.TopFixedItems);
        }

        private void ProcessSearchResultErrors(SearchResultPage page)
        {
            // Only DataSetLimitsExceeded leads to a warning; any other error code is ignored here.
            if (page.ErrorCode == SearchResultErrorCode.None)
            {
                return;
            }

            if (page.ErrorCode == SearchResultErrorCode.DataSetLimitsExceeded)
            {
                Melnotro.Controls.Wpf.MessageBox.Show("The maximum number of components that can be grouped in a category is 10,000. All components above this limit will not be presented.", "Warning", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }
        }

        public IEnumerable<ComponentViewModel> EnumerateFoundedComponentsByRevisions(HashSet<string> revisions)
        {
            // Matching uses the revisionless Guid, so every revision of a listed item is returned.
            return SearchResultViewModel.FoundComponents.Where(comp => revisions.Contains(comp.RevisionlessGuid));
        }

        public void AddPageResult(SearchResultPage page)
        {
            // Appends without clearing; the part search row is added only when no first-page
            // search is loading.
            SetPageResult(page, false, !IsLoading);
        }

        /// <summary>
        /// A clearing page (first page) replaces the facet loader and starts a facet update;
        /// appended pages keep the existing facets. TotalFound falls back to the page's item count
        /// when the reader reports 0 or null. Example: reader null, 100 items on the page gives
        /// 100.
        /// </summary>
        private void SetPageResult(SearchResultPage page, bool clearResult, bool addPartSearch = true)
        {
            if (clearResult)
            {
                facetsLoader = page.Filters;
                UpdateFacetsIfNeeded().FireAndForget();
            }

            var viewModels = componentViewModelFactory.Create(page);
            TotalFound = (searchReader.TotalFound == 0 || searchReader.TotalFound == null)
                             ? page.Items.Count()
                             : searchReader.TotalFound;

            OnPropertyChanged(nameof(TotalFound));
            SearchResultViewModel.SetItemsSource(viewModels, clearResult, SearchSource, addPartSearch);
        }

        /// <summary>
        /// Runs only when forced or when filters are visible and facets are invalid or empty;
        /// parameterFilters.IsLoading shows whether an update is running. Continuations after
        /// ConfigureAwait(false) may run off the UI thread, so the filter update is marshalled back
        /// through the dispatcher at Background priority. Exceptions are swallowed and IsLoading is
        /// reset in finally.
        /// </summary>
        public async Task UpdateFacetsIfNeeded(bool forceUpdate = false)
        {
            try
            {
                bool updateFacetsIfNeeded = forceUpdate 
                                            || (FiltersAreVisible && (isFacetsInvalidated || parameterFilters.IsEmpty));
                parameterFilters.IsLoading = updateFacetsIfNeeded;
                if (!updateFacetsIfNeeded)
                {
                    return;
                }
                using (CreateServerPerformanceBenchmark("CS.OpenFilters"))
                {
                    var facetGroups = await GetAvailableFilterGroups().ConfigureAwait(false);
                    if (facetGroups == null) return;
                    var displayingGroups = GetFilterGroupsForDisplaying(facetGroups);
                    await dispatcher.BeginInvoke(DispatcherPriority.Background, (Action) (() => parameterFilters.Update(filterFactory, displayingGroups, true)))
                                    .ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                parameterFilters.IsLoading = false;
            }
        }

        /// <summary>
        /// Try get it from facets loader or load it from storage after search.
        /// </summary>
        private async Task<List<FilterGroup>> GetAvailableFilterGroups()
        {
            // Uses the lazy facets from the last first page when the source supports facet counts,
            // treating a null result as empty; otherwise the category context loads them. A null
            // FieldFilters yields null, which stops the caller.
            var filters = facetsLoader != null && SearchSource.IsFacetCountSupported
                              ? (await facetsLoader.Value.ConfigureAwait(false)) ?? SearchSourceFilters.Empty
                              : await ComponentSearchViewModel.CurrentCategoryContext.GetFiltersAsync().ConfigureAwait(false);
            return filters.FieldFilters?.Values.ToList();
        }

        /// <summary>
        /// Groups the user has selected get their full value list merged in, so selected values
        /// stay visible even when the facets no longer return them. Example: facet values {0603,
        /// 0805} and selected values {0805, 1206} give {0603, 0805, 1206}; facet values come first
        /// and duplicates are removed by equality.
        /// </summary>
        private List<FilterGroup> GetFilterGroupsForDisplaying(List<FilterGroup> facetGroups)
        {
            var filtersWithFullValues = searchRequestParameters.ParameterFiltersWithAllAvailableValues
                                                               .ToDictionary(x => x.Id);

            var mergedGroups = new List<FilterGroup>();
            foreach (var facetGroup in facetGroups)
            {
                if (filtersWithFullValues.TryGetValue(facetGroup.Id, out var selectedGroup))
                {
                    // The facet group is copied before its values are replaced, so the group
                    // returned by the loader is left unchanged.
                    var mergedGroup = facetGroup.Copy();
                    mergedGroup.Values = facetGroup.Values.Union(selectedGroup.Values);
                    mergedGroups.Add(mergedGroup);
                }
                else
                {
                    mergedGroups.Add(facetGroup);
                }
            }

            return mergedGroups;
        }

        public void RaiseSelectedCommandsStateChanged()
        {
            // ToList takes a snapshot so the notifications run over a fixed list.
            SelectedComponents.ToList().ForEach(c => c.RaiseCommandCanExecuteStateChanged());
        }

        /// <summary>
        /// Skipped while a first-page search loads or results are grouped. It uses the token of the
        /// latest search, so StopSearch cancels a next-page load too; the page is appended and
        /// lastResultsRequest follows the reader's request.
        /// </summary>
        public async Task ResumeSearchAsync()
        {
            if(isLoading || SearchResultViewModel.IsDataGrouped) return;

            ComponentSearchViewModel.CurrentCategoryContext.SaveGridAreaSettingsForCurrentContext(false);

            using (new Benchmark(benchmarkLogger, dispatcher, "ResumeSearch", elapsed => TotalSearchTimeElapsed = elapsed))
            {
                try
                {
                    IsLoadingNextPage = true;
                    ResetElapsedTimeValues();
                    ServerSearchTimeElapsed = 0;

                    var page = await searchReader.GetPageAsync(MeasurePageSize(), searchCancellation.Token);

                    SetPageResult(page, false);
                    lastResultsRequest = page.Request;
                }
                catch (OperationCanceledException)
                {
                }
                finally
                {
                    IsLoadingNextPage = false;
                }
            }
        }

        public void ResetAllFilters()
        {
            SearchKeywordFilter.IsSelected = false;
            parameterFilters.Reset();
        }

        /// <summary>
        /// When the details view suppresses selection changes, the selection is set on the provider
        /// directly with false as the second argument; otherwise it goes through the details view.
        /// </summary>
        private void HighlightFoundItems(IList<ComponentViewModel> itemsToHighlight)
        {
            if (itemsToHighlight == null || !itemsToHighlight.Any()) return;

            if (ComponentDetailsViewModel.SupressSelectedChanged)
            {
                selectedComponentsProvider.ChangeSelection(itemsToHighlight, false);
                return;
            }

            ComponentDetailsViewModel.ChangeSelection(itemsToHighlight);
        }

        /// <summary>
        /// Clearing all three makes the derived totals null until new measurements arrive.
        /// </summary>
        private void ResetElapsedTimeValues()
        {
            ServerPageLoadTimeElapsed = null;
            ServerSearchTimeElapsed = null;
            TotalSearchTimeElapsed = null;
        }

        /// <summary>
        /// The post action receives the elapsed time, which the callers store in
        /// TotalSearchTimeElapsed.
        /// </summary>
        private Benchmark CreateUxBenchmark(string description, Action<long> postAction)
        {
            return new Benchmark(benchmarkLogger, dispatcher, description + " UX Operation", postAction);
        }

        /// <summary>
        /// Inheriting column settings only makes sense for a category with child categories.
        /// </summary>
        public bool CanExecuteInheritColumnSettings => ComponentSearchViewModel.CurrentCategoryContext?.CategoryViewModel?.Children?.Any() == true;

        private void InheritColumnSettingsCommandExecute()
        {
            ComponentSearchViewModel.CurrentCategoryContext?.SaveGridAreaSettingsForCurrentContext(forceInheritColumnSettings: true);
        }
        
        /// <summary>
        /// Page size is the number of visible rows plus one; with no grid it is 0 and
        /// DefaultPageSize is used. When a selection to restore sits at index N, the size is
        /// rounded up to a multiple of that step so the row is loaded. Example: N = 45 and 19
        /// visible rows give a step of 20, ceil(45/20) = 3, so 60; without a restore it is 20.
        /// </summary>
        public int MeasurePageSize()
        {
            int itemsRequired = SelectionToRestoreGridIndex();
            double queueStep = ComponentsGridView?.MeasureNumberOfVisibleRows() + 1 ?? 0;
            int pages = 0;
            if (itemsRequired > 0 && queueStep > 0)
            {
                pages = (int) Math.Ceiling(itemsRequired / queueStep) * (int) queueStep;
            }

            if (pages > 0)
            {
                return pages;
            }

            return queueStep > 0 ? (int) queueStep : DefaultPageSize;
        }

        /// <summary>
        /// Uses the last restore entry's grid index, or 0 when nothing is pending, which leaves
        /// MeasurePageSize at its plain step.
        /// </summary>
        private int SelectionToRestoreGridIndex()
        {
            var itemsToRestore = ComponentSearchViewModel?.ItemSelectionsToRestore;
            if (itemsToRestore != null && itemsToRestore.Any())
            {
                return itemsToRestore.Last().IndexInGrid;
            }

            return default;
        }

        /// <summary>
        /// Resetting first clears stale teaser results even when the new text is empty and no part
        /// search starts.
        /// </summary>
        private void TryGetInfoFromPartSearch(string text)
        {
            PartSearchTeaser.Reset();
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            PartSearchTeaser.StartSearch(text);
        }

        /// <summary>
        /// Managed searches are measured as server operations and unmanaged ones as local
        /// operations, under separate feature names.
        /// </summary>
        private IDisposable CreateSearchBenchmark(bool isManaged)
        {
            if (isManaged)
            {
                return CreateServerPerformanceBenchmark("CS.Managed.Search");
            }

            return CreatePerformanceBenchmark("CS.Unmanaged.Search");
        }

        /// <summary>
        /// Clears lastResultsRequest so IsFiltersApplied cannot skip the search; SearchAsync builds
        /// a new request if the reset leaves the reader's request empty.
        /// </summary>
        public Task RefreshResults()
        {
            ComponentSearchViewModel.CurrentCategoryContext.SaveGridAreaSettingsForCurrentContext(false);
            searchReader.Reset();
            lastResultsRequest = default;
            return SearchAsync();
        }

        public void SetHiddenFilters(List<FilterGroup> filters)
        {
            // Hidden filters are kept on the shared request parameters, so they reach later
            // requests without showing in the filter panel.
            searchRequestParameters.HiddenParameterFilters = filters;
        }
    }
}
