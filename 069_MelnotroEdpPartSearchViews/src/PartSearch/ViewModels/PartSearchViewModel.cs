/*
 * Drives the part search panel. The constructor sets up settings, commands, filters and the
 * embedded comparer, starts loading categories and schedules a deferred filter preload. When the
 * grid selection changes, the last selected part becomes the active part. That selection also
 * switches the embedded comparer, shows or hides the report-issue link and starts background
 * fetches of alternatives and model info. When the portal login or vault state changes, the
 * login-dependent commands in the shared command provider are reassigned. The other found parts
 * are then refreshed so their action commands match the new state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Melnotro.Common.Extensions;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Settings;
using static Melnotro.Controls.Wpf.Settings.SettingsService;
using Melnotro.Data.Host;
using Melnotro.Edp.Interfaces.Filters;
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction;
using Melnotro.Edp.PartSearch.Engine.Interfaces.Options;
using Melnotro.Edp.PartSearch.Engine.Interfaces.Services;
using Melnotro.Edp.PartSearch.Interfaces;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.PartSearch.Views.Common.A365Exposure;
using Melnotro.Edp.PartSearch.Views.Common.DragDrop;
using Melnotro.Edp.PartSearch.Views.Common.Messages;
using Melnotro.Edp.PartSearch.Views.Common.Models;
using Melnotro.Edp.PartSearch.Views.Common.Options;
using Melnotro.Edp.PartSearch.Views.PartSearch.Compare.ViewModels;
using Melnotro.Edp.PartSearch.Views.PartSearch.Options.ViewModels;
using Melnotro.Edp.PartSearch.Views.PartSearch.SearchBox.ViewModels;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.Dashboard;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid.Columns;
using Melnotro.Edp.PartSearch.Views.Services.Notification;
using Melnotro.Edp.PartSearch.Views.SupplierLinks.ViewModels;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Benchmark;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Search;
using Melnotro.Edp.Search.Common.Interfaces.Gui;
using Melnotro.Edp.Search.Common.Interfaces.PartRequest;
using Melnotro.Edp.Search.Common.Interfaces.Search;
using Melnotro.Edp.Search.Common.Interfaces.Utils;
using Melnotro.Edp.Search.Common.View;
using Melnotro.Edp.Search.Common.View.Annotations;
using Melnotro.Edp.Search.Common.View.PartRequest.Implementation;
using Melnotro.Edp.Search.Common.View.PartRequest.ViewModels.CommonTemplates;
using Melnotro.Edp.Search.Common.View.PartRequest.ViewModels.States;
using Melnotro.Edp.Search.Common.View.Services;
using Melnotro.Edp.Search.Common.View.Utils;
using Melnotro.Edp.Search.Common.View.ViewModels;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Search;
using Melnotro.Edp.SystemComponents.Dto.ExtraData;
using DevExpress.Mvvm;
using DevExpress.Xpf.Grid;
using File = System.IO.File;
using Path = System.IO.Path;
using TaskExtensions = Melnotro.Common.Wpf.TaskExtensions;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels
{
    public partial class PartSearchViewModel : NotifyPropertyChangedBase, IBusyIndicator, ISupportServices, ISearchPanelViewModel
    {
        /// <summary>
        /// This component name and server name select the settings store that the constructor
        /// opens; the column set manager reads from the same store.
        /// </summary>
        private const string SettingsComponentName = "PartSearchPanel";
        private const string SettingsServerName = "PartSearch";
        private readonly ISettingsManager settingsManager;

        private readonly ColumnSetManager columnSetManager;

        /// <summary>
        /// Dispatcher.CurrentDispatcher returns the dispatcher of the constructing thread, so the
        /// view model must be created on the UI thread for uiDispatcher to marshal to the UI.
        /// </summary>
        private readonly Dispatcher dispatcher = Dispatcher.CurrentDispatcher;
        private readonly UiDispatcher uiDispatcher;

        /// <summary>
        /// Shared provider of part action commands; UpdateA365RestrictedCommands writes the
        /// login-dependent commands into it under their property names.
        /// </summary>
        private readonly IPartRequestCommandsProvider commandFactory = new PartActionsCommandProvider(ServiceFactory.Instance.GetDxpHelper(), PartRequestMode.DxpCommands);
        private readonly IInternalOptions internalOptions;
        private readonly IPartManager partManager = SupplyChainEntry.Instance.PartManager;
        private readonly IBaseOptionsManager optionsManager = ServiceFactory.Instance.GetOptionsManager();

        /// <summary>
        /// Created on first access and reused for every later call, including access through the
        /// explicit ISupportServices implementation below.
        /// </summary>
        protected IServiceContainer ServiceContainer { get { return serviceContainer ?? (serviceContainer = new ServiceContainer(this)); } }

        IServiceContainer ISupportServices.ServiceContainer { get { return ServiceContainer; } }

        private bool isBusy;
        private bool dialogMode;
        private bool canSelectSupplyItem;
        private bool isDetailsAvailable;
        private ICommand a365LearnMoreCommand;
        private FoundPartViewModel activePart;
        private A365ExposureViewModel a365ExposureViewModel;
        private bool embeddedCompareMode;
        private IServiceContainer serviceContainer;
        /// <summary>
        /// Filled once in the constructor by InitializeExportOperations and keyed by operation
        /// kind.
        /// </summary>
        private readonly IDictionary<OperationKind, ExportOperationViewModel> exportOperations;
        private string lastSelectedCategoryFavoriteFiltersKey;

        private bool isFilterInitialized;
        private bool isMpsSelectionCategoryStarted;
        private Stopwatch categoryStopwatch;
        private Stopwatch filterStopwatch;
        private bool isCategoriesLoadingInProgress;
        private CategoryViewModelFactory categoryFactory;
        private FilterGroupViewModelFactory filterFactory;
        private IEventManager eventManager;
        private bool isFiltersPopupOpen;
        /// <summary>
        /// Delay in milliseconds handed to the DeferredTaskRunner that runs DoFiltersPreloadAsync.
        /// </summary>
        private const int PreloadDelayMsec = 800;
        private readonly DeferredTaskRunner preloaderRunner;
        private bool isUserInteractionStarted;
        private CancellationTokenSource searchCancellation;
        private const string ServerName = "PartSearch";
        private const int NumPartsOnSearchDefault = 30;
        private Stopwatch searchStopwatch;
        private bool isSearchTimerStarted;
        private bool isNextPageLoadInvocationBlocked;
        private ParameterGrouping parameterGrouping;
        private bool moreResultsAvailable;
        private bool notFound;
        private int totalResults;
        private bool totalResultsVisible;
        private string errorText;
        private long? serverSearchTimeElapsed;
        private long? totalSearchTimeElapsed;
        private bool isLoadingNextPage;
        private bool isStartupViewVisible;
        private bool isNetworkActivityDisabled;

        private FacetedSearchRequest searchRequest;
        private FacetedSearchRequest facetsRequest;
        /// <summary>
        /// Starts in Compact mode; UpdateFacets switches it to Full while the parameter filters
        /// show their full list.
        /// </summary>
        private FacetsSearchMode facetsRequestMode = FacetsSearchMode.Compact;

        private readonly object searchCancellationLockObj = new object();

        private bool filtersExpanded = true;

        /// <summary>
        /// Starts as an already completed task, so awaiting it before any preload has run returns
        /// at once.
        /// </summary>
        private Task preloaderTask = Task.FromResult(false);

        public ObservableCollectionEx<FoundPartViewModel> FoundParts { get; } = new ObservableCollectionEx<FoundPartViewModel>();

        public ObservableCollectionEx<FoundPartViewModel> GridItemsSource { get; } = new ObservableCollectionEx<FoundPartViewModel>();

        #region Settings

        private readonly IBenchmarkLogger benchmarkLogger = new BenchmarkLogger(new Melnotro.Edp.PartSearch.Views.Common.Logger.LoggerMock());

        private bool isComponentDetailsExpanded = true;

        /// <summary>
        /// Order matters here: the settings manager must exist before ColumnSetManager uses it, and
        /// filters are initialized before the category load and the ParameterFilters subscription
        /// that read them. Categories load without the constructor waiting for them.
        /// </summary>
        public PartSearchViewModel()
        {
            settingsManager = SettingsFactory.GetSettingsManager(SettingsComponentName, SettingsServerName);
            columnSetManager = new ColumnSetManager(settingsManager);

            DragDropManager = new DragDropManager();

            StartDragDropCommand = new RelayCommand<IDragDropInfo>(StartDragDrop);

            // Uses its own messenger instance rather than a shared default, so messages stay
            // within this view model.
            MvvmMessenger = new DevExpress.Mvvm.Messenger(true);
            SearchBox = new SearchBoxViewModel();
            SearchFilter = new SearchFilters();
            SearchCommand = new Melnotro.Controls.Wpf.AsyncCommand(SearchCommandExecuteAsync);
            // Can execute only while MoreResultsAvailable is true, so paging is disabled once the
            // last page has arrived.
            SearchMoreCommand = new Melnotro.Controls.Wpf.AsyncCommand(SearchMoreCommandExecuteAsync, () => MoreResultsAvailable);
            OpenNetworkActivitySettingsCommand = new SimpleCommand(ShowNetworkActivityDialog);
            SelectSuggestionCommand = new RelayCommand<object>(SelectSuggestionExecute);
            ToggleSearchFiltersShownCommand = new SimpleCommand(ToggleSearchFiltersShownExecute);

            // The column selector is enabled only once at least one found part exists.
            SelectGridColumnsCommand = new SimpleCommand(ShowGridColumnsSelector, () => FoundParts.Any());
            SetupPreferencesCommand = new SimpleCommand(SetupPreferencesExecute);
            DownloadCommand = new Melnotro.Controls.Wpf.AsyncCommand<object>(DownloadFromContentVaultAsync, CanDownloadFromContentVault);
            RefreshCommand = new Melnotro.Controls.Wpf.AsyncCommand(RefreshExecute);
            PlaceCommand = new Melnotro.Controls.Wpf.AsyncCommand<object>(PlaceExecuteAsync, PlaceCanExecute);
            OpenDatasheetCommand = new SimpleCommand(OpenDatasheetExecute, OpenDatasheetCanExecute);
            AcquireCommand = new RelayCommand<object>(Acquire, CanAcquire);

            internalOptions = new InternalOptions();
            this.InitializeFilters();
            TaskExtensions.FireAndForget(LoadCategoriesAsync());
            preloaderRunner = new DeferredTaskRunner(DoFiltersPreloadAsync, PreloadDelayMsec);
            EmbeddedComparer = CompareViewModel.Create(isEmbedded: true);
            SelectedParts = new ObservableCollectionEx<FoundPartViewModel>();
            GridColumns = new ObservableCollectionEx<ColumnViewModel>();
            exportOperations = InitializeExportOperations();
            uiDispatcher = new UiDispatcher(dispatcher);
            ReportIssueLinkViewModel = BuildReportIssueLink();
            Settings = new PartSearchSettingsViewModel(GetInteractionContext());
            // The flag is stored inverted: it is true when the part manager reports network
            // activity as not enabled.
            IsNetworkActivityDisabled = !SupplyChainEntry.Instance.PartManager.IsNetworkActivityEnabled;
            this.CheckIsStartupMode();
            // The subscription comes last, so a ShowFullFiltersList change can never reach
            // UpdateFacets before construction is complete.
            Filters.ParameterFilters.PropertyChanged += PartSearchViewModel_PropertyChanged;
        }

        /// <summary>
        /// Reacts only to ShowFullFiltersList changes; every other ParameterFilters property change
        /// is ignored.
        /// </summary>
        private void PartSearchViewModel_PropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == nameof(ParameterFiltersViewModel.ShowFullFiltersList))
            {
                UpdateFacets();
            }
        }

        /// <summary>
        /// Refetches facets when the filter list is toggled. It marks the filters as loading and
        /// cancels any running search to get a fresh token. It then picks the mode (full list shown
        /// gives Full, otherwise Compact), builds the facets request and starts the search. The
        /// running task goes to the UpdateFacets(task, null) overload. Any exception, including
        /// cancellation, ends in the empty catch, and IsLoading is cleared in the finally block in
        /// every case.
        /// </summary>
        private void UpdateFacets()
        {
            try
            {
                Filters.ParameterFilters.IsLoading = true;
                var token = CancelPreviousSearchAndInitNext();
                facetsRequestMode = Filters.ParameterFilters.ShowFullFiltersList ? FacetsSearchMode.Full : FacetsSearchMode.Compact;
                facetsRequest = CreateFacetsRequest();
                var task = SearchManager.SearchAsync(facetsRequest, token);
                // Stops here if a newer search cancelled this token before the result was handed
                // on; the exception lands in the empty catch.
                token.ThrowIfCancellationRequested();
                UpdateFacets(task, null);
            }
            catch (Exception)
            {
            }
            finally
            {
                Filters.ParameterFilters.IsLoading = false;
            }
        }

        /// <summary>
        /// The link starts hidden, and OnSelectionChanged shows it. Both lambdas are evaluated when
        /// a report is made, so they capture the active part and the search text, keywords,
        /// category and filters as they are at that moment, not at construction.
        /// </summary>
        private ReportIssueLinkViewModel BuildReportIssueLink()
        {
            return new ReportIssueLinkViewModel(
                () => activePart?.Data,
                () => $"Search parameters details: {SearchBox.Text} {KeywordsArgumentString()}{CategoryArgumentString()} {FiltersArgumentString()}",
                true) { IsVisible = false };
        }

        private void SetupPreferencesExecute()
        {
            DxpHelper.ShowSearchOptions();
        }

        /// <summary>
        /// The helper cache is reset first so that UpdateCommands and each part's action refresh
        /// see current state. Parts keep their default actions. ActionCommands is raised because it
        /// is derived from the first selected part.
        /// </summary>
        public void RefreshPartRequestActions()
        {
            DxpHelper.ResetCache();
            UpdateCommands();
            FoundParts.ForEach(part => part.UpdatePartRequestActions(updateDefaultActions: false));
            OnPropertyChanged(nameof(ActionCommands));
        }

        #endregion

        #region DragDrop

        internal DragDropManager DragDropManager { get; }

        #endregion

        #region Commands

        private IMessenger MvvmMessenger { get; }

        public ICommand StartDragDropCommand { get; }

        public ICommand SelectGridColumnsCommand { get; }

        public ICommand SetupPreferencesCommand { get; }

        public ICommand SelectSuggestionCommand { get; }

        public ICommand ToggleSearchFiltersShownCommand { get; }

        public ICommand RefreshCommand { get; }

        public ICommand DownloadCommand { get; }

        public Melnotro.Controls.Wpf.AsyncCommand<object> PlaceCommand { get; }

        public SimpleCommand OpenDatasheetCommand { get; }

        public RelayCommand<object> AcquireCommand { get; }

        /// <summary>
        /// Acquire, Download and Place are given to the provider only while the portal is logged
        /// in; otherwise null is assigned under each name. Acquire's enabled flag comes from
        /// CanAcquireByInitCommands, while the other two pass true.
        /// </summary>
        private void UpdateA365RestrictedCommands()
        {
            var isLoggedIn = DxpHelper.IsPortalLoggedIn();
            commandFactory.AssignCommand(nameof(AcquireCommand), isLoggedIn ? AcquireCommand : null, CanAcquireByInitCommands());
            commandFactory.AssignCommand(nameof(DownloadCommand), isLoggedIn ? DownloadCommand : null, true);
            commandFactory.AssignCommand(nameof(PlaceCommand), isLoggedIn ? (ICommand)PlaceCommand : null, true);
        }

        #endregion

        #region Commands execution

        /// <summary>
        /// Returns a scope that records the search when disposed. Loading more results returns a
        /// no-op scope, so paging is not counted as a new search, and so does a search whose mode
        /// and scope are both None. UI mode is recorded before the search scope opens.
        /// </summary>
        private IDisposable TrackSearch(bool searchMore)
        {
            if (searchMore)
            {
                return TryFinally.Nothing();
            }
            var searchMode = GetSearchMode();
            var searchScope = GetSearchScope();
            if (searchMode == PartSearchAnalytics.SearchMode.None
                && searchScope == PartSearchAnalytics.SearchScope.None)
            {
                return TryFinally.Nothing();
            }
            PartSearchAnalytics.TrackUiMode(DialogMode, IsCompactMode);
            return PartSearchAnalytics.TrackSearch(searchMode, searchScope);
        }

        /// <summary>
        /// Text takes priority over facets: a non-empty search string together with selected
        /// parameter filters still gives Text. Select is the fallback when neither is present.
        /// </summary>
        private PartSearchAnalytics.SearchMode GetSearchMode()
        {
            if (!string.IsNullOrEmpty(SearchString))
            {
                return PartSearchAnalytics.SearchMode.Text;
            }
            if (Filters.ParameterFilters.GetSelected().Any())
            {
                return PartSearchAnalytics.SearchMode.Facet;
            }
            return PartSearchAnalytics.SearchMode.Select;
        }

        /// <summary>
        /// Category when at least one category is selected, otherwise All.
        /// </summary>
        private PartSearchAnalytics.SearchScope GetSearchScope()
        {
            if (GetSelectedCategories().Any())
            {
                return PartSearchAnalytics.SearchScope.Category;
            }
            return PartSearchAnalytics.SearchScope.All;
        }

        public IDisposable CreatePerformanceBenchmark(string feature, IUiDispatcher dispatcher = null)
        {
            return PartSearchAnalytics.CreatePerformanceBenchmark(feature, dispatcher);
        }
        #endregion

        public IFoundPartsGridView GridView { get; set; }

        #region Search

        public CompareViewModel EmbeddedComparer { get; }

        public bool EmbeddedCompareMode
        {
            get { return embeddedCompareMode; }
            set { this.Set(ref embeddedCompareMode, value); }
        }

        public bool ShowMetrics
        {
            get { return internalOptions.IsPerformanceMetricsEnabled; }
        }

        public bool IsEDMSQualifiedModelsEnabled
        {
            get { return internalOptions.IsEDMSQualifiedModelsEnabled; }
        }

        /// <summary>
        /// Requires both the internal option and the vault's ComponentCertificationSupport feature;
        /// InitActivePartModelInfo checks the same two conditions.
        /// </summary>
        public bool IsQualifiedModelsEnabledSupported
        {
            get
            {
                return IsEDMSQualifiedModelsEnabled
                    && VaultHelper.IsContentVaultFeatureSupported("ComponentCertificationSupport");
            }
        }

        private IModelInfoManager ModelInfoManager
        {
            get { return SupplyChainEntry.Instance.ModelInfoManager; }
        }

        private IVaultHelper VaultHelper
        {
            get { return SupplyChainEntry.Instance.VaultHelper; }
        }

        #endregion

        #region Part Search

        public IDictionary<string, string> InitialFiltersSet
        {
            get; set;
        }

        private List<ColumnViewModel> availableColumnsForCurrentCategory = new List<ColumnViewModel>();

        /// <summary>
        /// Supplier links can be picked only inside dialog mode and only when supply item selection
        /// is allowed.
        /// </summary>
        private bool IsSupplierLinkSelectionMode
        {
            get
            {
                return DialogMode && CanSelectSupplyItem;
            }
        }

        /// <summary>
        /// Drag and drop is off in dialog mode; the DialogMode setter raises a change for this
        /// property too, so bindings stay current.
        /// </summary>
        public bool IsDragDropAllowed
        {
            get { return !DialogMode; }
        }

        #region IBusyIndicator Members

        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                // Busy state changes the search command's CanExecute, so it is re-queried on every
                // set.
                SetAndRun(ref isBusy, value, () => SearchCommand.RaiseCanExecuteChanged());
            }
        }

        public bool DialogMode
        {
            get { return dialogMode; }
            set { SetAndNotifyChangedProperties(ref dialogMode, value, nameof(DialogMode), nameof(IsDragDropAllowed)); }
        }

        public bool IsCompactMode { get; set; }

        public bool CanSelectSupplyItem
        {
            get { return canSelectSupplyItem; }
            set { this.Set(ref canSelectSupplyItem, value); }
        }

        public IEnumerable<SupplyItemViewModel> SelectedSupplierLinks { get { return GetSelectedSupplierLinks(); } }

        public bool IsDetailsAvailable
        {
            get { return isDetailsAvailable; }
            set { this.Set(ref isDetailsAvailable, value); }
        }

        public FoundPartViewModel ActivePart
        {
            get { return activePart; }
            set
            {
                // ActivatePart receives the new value, which may be null when nothing is selected.
                SetAndRun(ref activePart, value, () => this.ActivatePart(value));
            }
        }

        public ObservableCollectionEx<FoundPartViewModel> SelectedParts { get; }

        /// <summary>
        /// Null when nothing is selected; with several parts selected, the first one's commands are
        /// shown.
        /// </summary>
        public PartRequestCommandsViewModel ActionCommands
        {
            get { return SelectedParts.FirstOrDefault()?.ActionCommands; }
        }

        public ObservableCollectionEx<ColumnViewModel> GridColumns { get; }
        /// <summary>
        /// The last selected part becomes active. For example, with three parts selected the third
        /// is active, compare mode turns on and all three go to the comparer. With one part
        /// selected, compare mode is off and the comparer is reset. With none selected, the active
        /// part is null and the report link is hidden. Parts whose alternatives have not been
        /// fetched yet are requested on the thread pool, so the selection handler does not wait for
        /// them.
        /// </summary>
        public void OnSelectionChanged()
        {
            ActivePart = SelectedParts.Count >= 1 ? SelectedParts.Last() : null;
            EmbeddedCompareMode = SelectedParts.Count > 1;

            if (EmbeddedCompareMode)
            {
                EmbeddedComparer.AssignItems(SelectedParts);
            }
            else
            {
                EmbeddedComparer.ResetItems();
            }

            ReportIssueLinkViewModel.IsVisible = ActivePart != null && partManager.IsFeedBackSystemAvailable;
            Task.Run(() =>
            {
                var partsWithoutFettedAlternatives = SelectedParts.Where(selectedPart => !selectedPart.AlternativesFetched).ToList();
                if (partsWithoutFettedAlternatives.Any())
                {
                    TryGetExtraParameters(partsWithoutFettedAlternatives, getOnlyAlternatives: true).ConfigureAwait(false);
                }
            });

            InitActivePartModelInfo();
        }

        /// <summary>
        /// Returns early unless qualified models are enabled and the vault supports certification.
        /// The active part's model info tab is reset to the first tab, and the part is captured in
        /// a local so a later selection change cannot redirect the result. Only Melnotro parts with
        /// a certification level and no model info yet are fetched, so selecting the same part
        /// again does not fetch a second time.
        /// </summary>
        private void InitActivePartModelInfo()
        {
            if (!IsEDMSQualifiedModelsEnabled
                || !VaultHelper.IsContentVaultFeatureSupported("ComponentCertificationSupport"))
            {
                return;
            }
            if (ActivePart != null)
            {
                ActivePart.SelectedParamModelInfoTabIndex = 0;
            }
            var currentPart = ActivePart;
            MelnotroManufacturerPart part;
            if (ModelInfoManager != null && VaultHelper != null)
            {
                part = currentPart?.Data as MelnotroManufacturerPart;
                // Skips parts that are not Melnotro parts, have no certification level, or already
                // hold model info. Reselecting a part therefore never triggers a second fetch.
                if (part == null || part.CertifyLevel == CertifyLevel.None || currentPart.ModelInfo.ModelInfo != null)
                {
                    return;
                }
            }
            else
            {
                return;
            }

            Task.Run(async () =>
            {
                // The body runs on a pool thread, so the busy flag is set through the application
                // dispatcher; the finally block clears it the same way even when the fetch throws.
                Application.Current.Dispatcher.Invoke(() => currentPart.ModelInfo.IsBusy = true);
                try
                {
                    var (lastRevisionTimestamp, itemRevision) = VaultHelper.GetItemLastRevisionInfo(part!.ContentVaultItemGuid);
                    // Model info is requested only when the vault returns both a non-empty
                    // revision and a timestamp; otherwise nothing is set and the busy flag is
                    // simply cleared.
                    if (!String.IsNullOrEmpty(itemRevision) && lastRevisionTimestamp.HasValue)
                    {
                        var modelInfo = await ModelInfoManager.GetModelInfo(itemRevision, lastRevisionTimestamp.Value, part.CertifyLevel, part.CertifyLevelName)
                           .ConfigureAwait(false);
                        currentPart.SetModelInfo(modelInfo);
                    }
                }
                finally
                {
                    Application.Current.Dispatcher.Invoke(() => currentPart.ModelInfo.IsBusy = false);
                }
            });
        }

        #endregion

        #endregion

        #region Vaults, PartData, A365 related things

        /// <summary>
        /// Setting this panel also notifies IsA365ExposurePanelVisible. The learn-more command is
        /// taken from the first non-null panel and kept, so later panels do not replace it.
        /// </summary>
        public A365ExposureViewModel A365ExposurePanel
        {
            get { return a365ExposureViewModel; }
            set
            {
                if (SetAndNotifyChangedProperties(ref a365ExposureViewModel, value, nameof(A365ExposurePanel), nameof(IsA365ExposurePanelVisible)))
                {
                    a365LearnMoreCommand = a365LearnMoreCommand ?? value?.LearnMoreCommand;
                }
            }
        }

        public bool IsA365ExposurePanelVisible
        {
            get { return A365ExposurePanel != null; }
        }

        /// <summary>
        /// The login-dependent commands are reassigned first so that each part's OnVaultsUpdated
        /// and the ActionCommands refresh see them. Extra data is then reinitialized in the
        /// background without the caller waiting.
        /// </summary>
        public void OnVaultsUpdated()
        {
            UpdateA365RestrictedCommands();
            FoundParts.ForEach(part => part.OnVaultsUpdated());
            OnPropertyChanged(nameof(ActionCommands));
            AcquireCommand.RaiseCanExecuteChanged();
            Task.Run(async () =>
            {
                await InitPartExtraDataManagerAndExtraDataAsync().ConfigureAwait(false);
            });
        }

        /// <summary>
        /// False when there is no active part or it has no part request view model.
        /// </summary>
        public bool ShowActionsButton
        {
            get { return activePart?.PartRequestViewModel?.Commands.IsEnabled ?? false; }
        }

        #endregion
    }
}
