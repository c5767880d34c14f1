/*
 * Shows the items of a vault folder in a WPF grid. SetState builds a paged VaultSearchRequest and
 * passes it to the search service. The service then raises StartLoading, PageLoaded, FinishLoading
 * and LoadingError, which lead into HandleSearchManagerLoadedData and ProcessSearchResult; those
 * append ComponentItemViewModel rows, rebuild the column set and restore the selection.
 * lastSearchRequest is the shared key: sorting, paging, export and the event handlers all read
 * service state for the request it currently holds. Columns are built-in fields plus one per
 * returned search parameter, cached in allColumns and ordered by activeGrouping and
 * visibleColumnsLocalPreferences. The grid calls back through the implemented interfaces for cell
 * values, display text, sorting and decimal filters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.ColumnSettings;
using Plugins.AdvancedSearch.Wpf;
using Plugins.FolderAspects.FlexibleBrowseItems.Wpf.Managers;
using Plugins.FolderAspects.FlexibleBrowseItems.Wpf.Models;
using Plugins.FolderAspects.FlexibleBrowseItems.Wpf.Properties;
using Plugins.FolderAspects.FlexibleBrowseItems.Wpf.ViewModels;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.Entities.SDK;
using VaultExplorer.Common.Entities.SDK.Notifications;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Interfaces.Services;
using VaultExplorer.Common.Licensing;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Managers.FolderCache;
using VaultExplorer.Common.Services;
using VaultExplorer.Common.Utils;
using VaultExplorer.Common.Wpf.Classes;
using VaultExplorer.Common.Wpf.Commands;
using VaultExplorer.Common.Wpf.Interfaces;
using VaultExplorer.Common.Wpf.ViewModels;
using VaultExplorer.Common.Wpf.ViewModels.Columns;
using VaultExplorer.Datalayer.Entities;
using VaultExplorer.Datalayer.Services.ItemsSearch;

namespace Plugins.FolderAspects.FlexibleBrowseItems.Wpf.Views
{
    /// <summary>
    /// The grid calls back into these interfaces for custom row comparison, unbound cell values,
    /// display text and decimal filter text. IRefreshable supplies Refresh, which re-runs SetState
    /// on the current vault, folder and context.
    /// </summary>
    internal sealed class FolderFlexibleBrowseItemsViewModel : FolderAspectViewModelBase,
                                                               ICustomSortHandler,
                                                               ICustomUnboundColumnDataHandler,
                                                               ICustomColumnDisplayTextProvider, IDecimalColumnFilterDataHandler, IRefreshable
    {
        /// <summary>
        /// Used as the condition of every Logger.DebugIf call below, so those diagnostic messages
        /// all depend on this one constant.
        /// </summary>
        private const bool DeepDiagnosticsOn = false;
        /// <summary>
        /// Preferences are stored under visibility names: this map translates grid field names when
        /// saving, and the next map translates back when reading.
        /// </summary>
        private static readonly IDictionary<string, string> fieldToVisibilityMap = ColumnNameProvider.GetFieldToVisibilityNameMap();
        private static readonly IDictionary<string, string> visibilityToFieldMap = ColumnNameProvider.GetVisibilityToFieldNameMap();
        /// <summary>
        /// Built-in fields shown when no stored preference exists. InitializeColumns gives them
        /// visible indexes from 1 in the order GetCommonBoundColumns yields them, skipping any the
        /// user may not see.
        /// </summary>
        private static readonly List<string> defaultVisibleColumnFieldNames = new List<string> {"HRID", "State", "Comment", "Description"};
        /// <summary>
        /// The same defaults in visibility-name form, handed to
        /// UserPreferencesService.GetVisibleColumns as the fallback list.
        /// </summary>
        private static readonly List<string> defaultVisibleColumnNames = ColumnNameProvider.TranslateNames(defaultVisibleColumnFieldNames, fieldToVisibilityMap).ToList();
        /// <summary>
        /// Shared by CompareParameters for values that are not both valid real numbers.
        /// </summary>
        private static readonly AlphaNumericComparator comparator = new();
        /// <summary>
        /// Used only by the decimal filter handler, to turn a real edit value into display text for
        /// the parameter's type.
        /// </summary>
        private readonly Rt_EDMS.IParameterValueConvertorFactory parameterValueConverter;
        /// <summary>
        /// Ordered list of fields to show after any grouped columns; UpdateColumns numbers them in
        /// this order. Entries added for required parameters carry no explicit VisibleIndex.
        /// </summary>
        private readonly List<ColumnVisibilityViewModel> visibleColumnsLocalPreferences;
        /// <summary>
        /// Grouped columns in GroupIndex order; MergeColumnInfos places them before every other
        /// visible column.
        /// </summary>
        private readonly List<ColumnVisibilityViewModel> activeGrouping;
        /// <summary>
        /// Busy during a server-side sort load and while OnDataSourceChanged clears the rows. While
        /// busy, ProcessSearchResult skips its selection and column refresh, and a click always
        /// re-sends the selection.
        /// </summary>
        private readonly BusyMonitor sortingMonitor;
        /// <summary>
        /// Busy only while DoLoadNextPage awaits the next page; it has the same effect on
        /// ProcessSearchResult and DoProcessSelectionChanged as sortingMonitor.
        /// </summary>
        private readonly BusyMonitor scrollMonitor;
        /// <summary>
        /// Every column object ever created, keyed by FieldName with culture-sensitive comparison.
        /// Entries are added or have their Type updated, never removed, so hidden columns keep
        /// their settings.
        /// </summary>
        private readonly Dictionary<string, ColumnViewModel> allColumns;
        /// <summary>
        /// Fixed content-type icon column. UpdateColumns re-inserts it at position 0 on every
        /// rebuild, with GroupIndex -1 so it is never grouped.
        /// </summary>
        private readonly ContentTypeIconColumnViewModel iconColumn;

        /// <summary>
        /// Started in SetState and stopped in the finally block of ProcessSearchResult, where the
        /// elapsed time is reported as the folder-select analytic.
        /// </summary>
        private Stopwatch selectFolderMetrics;
        private IGridItem selectedItem;

        private bool isLoading;
        private bool isServerSideSorting;
        private string messagePanelDisplayText;
        /// <summary>
        /// Last result passed to ProcessSearchResult. Its AllParameters map decides column types,
        /// which parameter columns are offered, and whether cell callbacks may answer while
        /// loading.
        /// </summary>
        private ComponentsSearchResult lastResult;
        /// <summary>
        /// Stored visible columns are keyed per folder type. With no folder, the key is the bare
        /// prefix.
        /// </summary>
        private string ColumnsSettingsKey => "FolderFlexibleBrowseItems.GridView.VisibleColumns" + Folder?.GetFolderTypeGUID();
        /// <summary>
        /// Request whose state the event handlers read. It is replaced before each sort or
        /// next-page load, so incoming pages are matched to the newest request.
        /// </summary>
        private VaultSearchRequest lastSearchRequest;
        private List<ItemBase> lastFetchedComponents;
        /// <summary>
        /// Set by OnDataSourceChanged when the folder or vault changed.
        /// UpdateColumnsCacheAndVisibility then lets stored preferences force a column reset;
        /// ProcessSearchResult clears it after processing.
        /// </summary>
        private bool needResetColumns;

        /// <summary>
        /// Resolves the export data service, and a replacement search service when the vault's REST
        /// support differs.
        /// </summary>
        [Import]
        private IComponentCompositionService compositionService;

        /// <summary>
        /// Can be replaced in SetState, so subscriptions are always moved with it through
        /// UnsubscribeEvents and SubscribeEvents.
        /// </summary>
        [Import]
        private ISearchService searchService;
        /// <summary>
        /// True from the moment a selection notification is queued until the queued action runs;
        /// while set, further requests only replace lastActionForUpdate.
        /// </summary>
        private bool isUpdateScheduled;
        /// <summary>
        /// Latest pending selection notification. The dispatcher callback runs whichever action is
        /// stored when it executes, not the one current when it was queued.
        /// </summary>
        private Action lastActionForUpdate;
        /// <summary>
        /// Revision GUID to reselect once new data arrives. OnStartLoadingData captures it from the
        /// focused revision in the context or from the current selection.
        /// </summary>
        private string lastSelectedComponentGuid;

        /// <summary>
        /// Collections and the icon column must exist before InitializeColumns runs, because it
        /// fills allColumns and visibleColumnsLocalPreferences.
        /// </summary>
        public FolderFlexibleBrowseItemsViewModel()
        {
            parameterValueConverter = EDP.Utils.CreateEDMS_ParameterValueConvertorFactory();
            visibleColumnsLocalPreferences = new List<ColumnVisibilityViewModel>();
            activeGrouping = new List<ColumnVisibilityViewModel>();
            sortingMonitor = new BusyMonitor();
            scrollMonitor = new BusyMonitor();
            // Culture-sensitive keys. UpdateColumns matches field names case-insensitively when it
            // copies visible indexes back.
            allColumns = new Dictionary<string, ColumnViewModel>(StringComparer.CurrentCulture);
            // Width 16 with every user action disabled, so the icon column cannot be moved,
            // resized, grouped, sorted or filtered.
            iconColumn = new ContentTypeIconColumnViewModel
            {
                VisibleIndex = 0, GroupIndex = -1, Header = string.Empty, Width = 16, MinWidth = 16, CanMove = false, CanResize = false, CanGroup = false, CanSort = false,
                CanFilter = false, AllowBestFit = false
            };

            Columns = new ObservableCollectionEx<ColumnViewModel>();
            Items = new ObservableCollectionEx<IGridItem>();
            SelectedItems = new ObservableCollection<IGridItem>();

            ShowPopupCommand = new GridEventCommand(DoShowPopup);
            CloneItemRevisionCommand = new RelayCommand<object>(DoCloneItemRevision);

            // The can-execute check is always true; DoSorting applies its own guards for a missing
            // request, a busy sort or missing sort info.
            SortingCommand = new AsyncCommand<object>(DoSorting, _ => true);
            StartGroupingCommand = new SimpleCommand(StartGrouping);
            EndGroupingCommand = new SimpleCommand(EndGrouping);

            // Also always enabled; DoLoadNextPage itself refuses while loading or once all rows
            // are present.
            LoadNextPageCommand = new AsyncCommand<object>(DoLoadNextPage, _ => true);
            PlaceSelectionCommand = new RelayCommand<object>(DoPlaceSelection);

            // The returned height is discarded; the handler only records GridViewHeight.
            ItemsGridSizeChangedCommand = new RelayCommand<SizeChangedEventArgs>(x => OnItemsGridSizeChanged(x));

            // Built-in columns are only registered and numbered here; they reach the Columns
            // collection later, when UpdateColumns runs.
            InitializeColumns();
            PartSearchTeaser = new PartSearchTeaserViewModel();
        }

        /// <summary>
        /// For these two folder types, column visibility also passes through
        /// ModelFolderColumnsVisibilityHelper wherever columns are offered or saved.
        /// </summary>
        private bool IsModelFolder => Folder?.GetFolderTypeGUID() == "CA868FAC-E317-11DF-B822-12313F0024A2" ||
                                      Folder?.GetFolderTypeGUID() == "CA9FB298-E317-11DF-B822-12313F0024A2";


        /// <summary>
        /// Records the new grid height for GetSearchQueryPageSize, which derives a row count from
        /// it.
        /// </summary>
        private double OnItemsGridSizeChanged(SizeChangedEventArgs x)
        {
            var heigth = x.NewSize.Height;
            GridViewHeight = heigth;

            return heigth;
        }

        /// <summary>
        /// searchService is an import, so event subscription must wait until imports have been set.
        /// </summary>
        public override void OnSatisfyImports()
        {
            SubscribeEvents();
        }

        /// <summary>
        /// Once any visible column is grouped, the teaser row is taken out so it does not end up
        /// inside a group.
        /// </summary>
        private void StartGrouping()
        {
            if (IsAnyColumnGrouped)
            {
                RemovePartSearchTeaser();
            }
        }

        /// <summary>
        /// When grouping ends with no visible grouped column left, the teaser row is restored.
        /// </summary>
        private void EndGrouping()
        {
            if (!IsAnyColumnGrouped)
            {
                AddPartSearchTeaser();
            }
        }

        /// <summary>
        /// GroupIndex -1 means not grouped; hidden columns are ignored even if they still carry a
        /// group index.
        /// </summary>
        private bool IsAnyColumnGrouped => Columns.Any(x => x.Visible && x.GroupIndex > -1);

        /// <summary>
        /// FinishLoading is routed to OnPageUnloaded, which marks the result as completed;
        /// PageLoaded marks it as a partial page.
        /// </summary>
        private void SubscribeEvents()
        {
            searchService.LoadingError += OnLoadDataError;
            searchService.StartLoading += OnStartLoadingData;
            searchService.PageLoaded += OnPageLoaded;
            searchService.FinishLoading += OnPageUnloaded;
        }

        /// <summary>
        /// Must run before searchService is replaced, so the old service no longer calls into this
        /// view model.
        /// </summary>
        private void UnsubscribeEvents()
        {
            searchService.LoadingError -= OnLoadDataError;
            searchService.StartLoading -= OnStartLoadingData;
            searchService.PageLoaded -= OnPageLoaded;
            searchService.FinishLoading -= OnPageUnloaded;
        }

        private void OnPageLoaded(SearchActionInfo searchActionInfo)
        {
            HandleSearchManagerLoadedData(searchActionInfo.AddedNewData, false);
        }

        private void OnPageUnloaded(SearchActionInfo searchActionInfo)
        {
            HandleSearchManagerLoadedData(searchActionInfo.AddedNewData, true);
        }

        public ObservableCollectionEx<ColumnViewModel> Columns { get; }
        public ObservableCollectionEx<IGridItem> Items { get; }
        public ObservableCollection<IGridItem> SelectedItems { get; }

        /// <summary>
        /// Can include the teaser row, which is why callers that need real items filter on
        /// IsLastRow.
        /// </summary>
        public IEnumerable<ComponentItemViewModel> Components => Items.OfType<ComponentItemViewModel>();

        public IEnumerable<ComponentItemViewModel> SelectedComponents => SelectedItems.OfType<ComponentItemViewModel>();

        public ICommand ShowPopupCommand { get; }
        public ICommand SortingCommand { get; }
        public ICommand StartGroupingCommand { get; }
        public ICommand EndGroupingCommand { get; }
        public ICommand CloneItemRevisionCommand { get; }
        public ICommand LoadNextPageCommand { get; }
        public ICommand PlaceSelectionCommand { get; }

        public ICommand ItemsGridSizeChangedCommand { get; }

        public bool IsLoading
        {
            get => isLoading;
            // AnyComponents, MessagePanelDisplayText and AllowAddItems all depend on the loading
            // flag, so they are raised together with it.
            set => SetAndNotifyChangedProperties(ref isLoading, value, nameof(IsLoading), nameof(AnyComponents), nameof(MessagePanelDisplayText), nameof(AllowAddItems));
        }

        public string MessagePanelDisplayText
        {
            // While loading, the retrieving message always wins. Otherwise the stored text (an
            // error or the no-search-items message) is shown, and when nothing is stored the
            // default no-items text is shown.
            get => IsLoading ? Resources.Message_RetrievingItems : messagePanelDisplayText ?? Resources.Message_NoItemsToDisplay;
            private set => SetAndNotifyChangedProperties(ref messagePanelDisplayText, value, nameof(MessagePanelDisplayText), nameof(AllowAddItems));
        }

        public IGridItem SelectedItem
        {
            get => selectedItem;
            // Each assignment queues a selection notification through
            // SendNotificationFolderLoaded, including assigning null.
            set => SetAndRun(ref selectedItem, value, () => { SendNotificationFolderLoaded(value as ComponentItemViewModel); }, nameof(SelectedItem));
        }

        public ComponentItemViewModel SelectedComponent => SelectedItem as ComponentItemViewModel;

        public double GridViewHeight { get; set; }

        /// <summary>
        /// Shown only when there are no rows and a folder is set that is not the one special-cased
        /// folder GUID also checked in SetState and ProcessSearchResult.
        /// </summary>
        public bool WorkspaceComponentsPromotionVisible => !AnyComponents && Folder != null && Folder.GetGUID() != "CBD6C510-B4E4-4BEB-8825-A135A0494234";

        public bool AnyComponents => Components.Any();

        /// <summary>
        /// True only when the panel shows the default no-items message. Loading, an error text or
        /// the no-search-items text all turn it off.
        /// </summary>
        public bool AllowAddItems => MessagePanelDisplayText == Resources.Message_NoItemsToDisplay;

        public PartSearchTeaserViewModel PartSearchTeaser { get; }

        #region Notification handling

        /// <summary>
        /// Only revision vault actions that change an item or revision trigger a reload. If the
        /// changed ItemGUID is among the cached items of the current request, only that request's
        /// cache is dropped; otherwise every cached search is cleared before the base reload.
        /// </summary>
        public override async Task Reload(object notification)
        {
            if (!(notification is Rt_EDMS.IVEN_Revision_VaultAction action)) return;

            var vaultAction = action.GetAction();
            if (IsVaultItemOrRevisionChanged(vaultAction))
            {
                var parameters = action.GetParameters();
                // Reads the ItemGUID value from the action's parameter string, using the pipe and
                // equals separators passed here.
                var componentGuid = ParseParametersHelper.GetFirstValue(parameters, "ItemGUID", StringComparison.Ordinal, "|", "=");
                if (searchService.GetItems(lastSearchRequest).FirstOrDefault(comp => string.Equals(comp.ItemGUID, componentGuid, StringComparison.OrdinalIgnoreCase)) != null)
                {
                    searchService.ClearCache(lastSearchRequest);
                }
                else
                {
                    searchService.ClearAllCache();
                }

                await base.Reload();
            }
        }

        public override Task Reload()
        {
            // Clearing all caches first makes the base reload fetch fresh data instead of
            // replaying cached pages.
            searchService.ClearAllCache();
            return base.Reload();
        }

        /// <summary>
        /// Takes a notification whose parameter string either carries an ItemGUID entry or is a
        /// comma-separated GUID list. For example, "A,B" removes every row whose ItemGUID equals A
        /// or B; empty entries are dropped, and a list with no entries leaves the grid unchanged.
        /// </summary>
        public override void ProcessDeleteItems(object argNotification)
        {
            var parameters = (argNotification as Rt_EDMS.IVEN_Revision_VaultAction)?.GetParameters();
            if (!string.IsNullOrWhiteSpace(parameters))
            {
                var componentGuid = ParseParametersHelper.GetFirstValue(parameters, "ItemGUID", StringComparison.Ordinal, "|", "=");
                if (!string.IsNullOrWhiteSpace(componentGuid))
                {
                    parameters = componentGuid;
                }

                // When the ItemGUID value was found, parameters now holds that value alone, so the
                // split yields that single value, or several values if it contains commas.
                var componentGuids = parameters.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries);
                if (componentGuids.Length == 0) return;

                var prevSelectedItemGuid = SelectedItem?.GUID;
                var itemWillBeRemoved = false;

                foreach (var itemGUID in componentGuids)
                {
                    // ToList snapshots the matches so rows can be removed from Items during the
                    // loop.
                    foreach (var componentItemViewModel in Items.Where(x => x.ItemGUID == itemGUID).ToList())
                    {
                        Items.Remove(componentItemViewModel);
                        if (string.Equals(componentItemViewModel.GUID, prevSelectedItemGuid, StringComparison.OrdinalIgnoreCase))
                        {
                            itemWillBeRemoved = true;
                        }
                    }
                }

                // The removed row cannot be found again, so reselecting by its GUID usually sets
                // SelectedItem to null, which queues a notification with no item or revision.
                if (itemWillBeRemoved)
                {
                    SelectItem(prevSelectedItemGuid);
                }
            }
        }

        private void SelectItem(string revisionGuid)
        {
            // Revision GUIDs are compared ignoring case; with no match, the selection becomes
            // null.
            var component = Items.FirstOrDefault(x => string.Equals(x.GUID,
                revisionGuid,
                StringComparison.OrdinalIgnoreCase));
            SelectedItem = component;
        }

        #endregion


        public override InterfaceListDxp GetNativeItems()
        {
            // Builds the native list from every selected row that is a component, skipping the
            // teaser.
            return Helpers.CreateInterfaceListDxp(SelectedComponents, item => item.GetItem());
        }

        public override InterfaceListDxp GetNativeRevisions()
        {
            return Helpers.CreateInterfaceListDxp(SelectedComponents, item => item.GetRevision());
        }

        public override Rt_EDMS.IULB_Item GetSelectedNativeItem()
        {
            // Single-selection helpers use the first selected component and return null when none
            // is selected.
            var component = SelectedComponents.FirstOrDefault();
            return component?.GetItem();
        }

        public override Rt_EDMS.IULB_ItemRevision GetSelectedNativeRevision()
        {
            var component = SelectedComponents.FirstOrDefault();
            return component?.GetRevision();
        }

        /// <summary>
        /// Nothing happens unless vault, folder and context are all given. The method remembers the
        /// selection, adjusts the search service to the vault, builds the new request and clears
        /// caches when a refresh is due. It then resets the grid and starts the load, whose results
        /// arrive later through the service events.
        /// </summary>
        public override async Task SetState(Rt_EDMS.IEDMS_Vault vault, Rt_EDMS.IULB_Folder folder, Rt_EDMS.IEDM_AsyncContext asyncContext)
        {
            if (vault == null || folder == null || asyncContext == null)
                return;

            selectFolderMetrics = Stopwatch.StartNew();
            // Called directly as well as through StartLoading, so the selection is captured and
            // the loading message shown before any await.
            OnStartLoadingData();

            // Also true on the first call, when no vault was set before and the new vault has a
            // GUID.
            var changed = Vault?.GetVaultGUID() != vault?.GetVaultGUID();
            if (changed)
            {
                // A missing old vault counts as REST-capable, so the first call only swaps the
                // service for a vault without REST search support.
                var oldVaultIsREST = Vault?.IsFeatureSupported("RestSearchSupport") ?? true;
                var newVaultIsREST = vault?.IsFeatureSupported("RestSearchSupport") ?? true;

                // EDMS REST and SOAP have different search services
                if (newVaultIsREST != oldVaultIsREST)
                {
                    // The named "VaultSearch" service is used for vaults without REST support and
                    // the default ISearchService otherwise. Events are moved to the new instance
                    // so no handler stays attached to the old one.
                    UnsubscribeEvents();
                    searchService = newVaultIsREST 
                        ? compositionService.TryResolve<ISearchService>()
                        : compositionService.TryResolve<ISearchService>("VaultSearch");
                    SubscribeEvents();
                }
            }

            bool forceFolderRefreshNeeded = asyncContext?.IsForceFolderRefreshNeeded() == true;
            var sourceChanged = changed || forceFolderRefreshNeeded;
            // Must precede CreateDefaultSearchContext, which reads the Vault, Folder and Context
            // properties that the base call updates.
            await base.SetState(vault, folder, asyncContext ?? vault.CreateAsyncContext());
            var searchRequest = CreateDefaultSearchContext(Vault, Folder, Context, sourceChanged);

            // Cache state is tracked per vault, folder and search service token.
            // ProcessSearchResult marks it synced after a result has been shown.
            var lastFolderState =
                FoldersCacheStateManager.GetState(vault.GetVaultGUID(), folder.GetGUID(), searchService.Token);

            // Clear the folder on refresh command (explicit and forced) or outdated
            var doAnyRefresh = Context.IsForceRefreshNeeded() || !lastFolderState.IsSynced;
            if (doAnyRefresh)
            {
                // Forgetting lastSearchRequest also skips the cancel below and makes the filter
                // comparison short-circuit on doAnyRefresh.
                searchService.ClearCache(searchRequest);
                lastSearchRequest = null;
            }

            // Stores the folder GUID in the shared context so later consumers of the context see
            // which folder is browsed.
            Context.SetParameter("Nav_ParentFolderGUID", folder.GetGUID());
            Helpers.PrintContext(Context, " -- NewFlexBrowse.WPF ", true);

            if (sourceChanged && lastSearchRequest != null)
            {
                // A pending load for the previous vault or forced folder is cancelled;
                // HandleSearchManagerLoadedData ignores states whose request was cancelled.
                searchService.Cancel(lastSearchRequest);
            }

            // A search template context overrides the content type filter chosen in
            // CreateDefaultSearchContext.
            var filter = (asyncContext as SearchTemplateModel)?.ContentType;
            if (filter != null)
            {
                searchRequest.ContentTypeFilter = filter;
            }

            // Any of the change reasons, or a different search filter GUID (ordinal, ignoring
            // case), clears rows, selection and ungrouped sorting and asks for a column reset.
            var folderChanged = sourceChanged || doAnyRefresh || forceFolderRefreshNeeded || !string.Equals(searchRequest.SearchFilterGUID, lastSearchRequest.SearchFilterGUID, StringComparison.OrdinalIgnoreCase);
            OnDataSourceChanged(folderChanged);

            // Reset force refreshes
            if (string.Equals(Folder?.GetGUID(), "CBD6C510-B4E4-4BEB-8825-A135A0494234", StringComparison.OrdinalIgnoreCase))
            {
                // For the special folder the force flags are removed from the context after use,
                // so the next SetState with the same context does not refresh again.
                if (doAnyRefresh)
                {
                    Context.RemoveParameter("Nav_ForceRefresh");
                }

                if (forceFolderRefreshNeeded)
                {
                    Context.RemoveParameter("Nav_ForceRefreshFolder");
                }
            }

            // The new request becomes current before loading, so the page events read the state of
            // this request.
            lastSearchRequest = searchRequest;
            // A forced folder refresh that was not already handled by doAnyRefresh still drops the
            // cache of the new request.
            if (!doAnyRefresh && lastSearchRequest != null && forceFolderRefreshNeeded)
            {
                searchService.ClearCache(lastSearchRequest);
            }

            // Completion only means the request was handed over; rows are added by the page
            // events.
            await searchService.LoadDataAsync(searchRequest);
        }

        public override Rt_EDMS.IULB_ItemRevision GetRevisionFromItem(object item)
        {
            // Only component rows yield a revision; the teaser and other objects give null.
            return (item as ComponentItemViewModel)?.GetRevision();
        }

        /// <summary>
        /// Opens column configuration. When ConfigureSelectedColumns returns true, the visible
        /// fields are ordered, filtered to those the user may see (plus the model-folder rule),
        /// saved under visibility names and applied right away.
        /// </summary>
        protected override void SelectColumnsImpl()
        {
            if (Folder == null) return;
            var columnsVisibilityInfo = CollectColumnFieldsVisibility();

            // The busy block marks the column update as in progress for everything that checks
            // ColumnsUpdateMonitor.
            using (ColumnsUpdateMonitor.DeclareBusyBlock())
            {
                if (ColumnsConfigurationService.ConfigureSelectedColumns(columnsVisibilityInfo, Vault))
                {
                    // OrderBy on the models themselves relies on the ordering that
                    // ColumnVisibilityViewModel defines.
                    var visibleFieldNames = columnsVisibilityInfo.Where(c => c.Visible).OrderBy(c => c).Select(c => c.FieldName);

                    var userVisibleFieldNames = IsModelFolder ? visibleFieldNames
                        .Where(x => ColumnVisibilityHelper.IsVisibleForUser(x) && ModelFolderColumnsVisibilityHelper.IsVisible(x)) : visibleFieldNames
                        .Where(ColumnVisibilityHelper.IsVisibleForUser);

                    var visibleColumnNames = ColumnNameProvider.TranslateNames(userVisibleFieldNames, fieldToVisibilityMap).ToList();

                    UserPreferencesService.SetVisibleColumns(GetColumnsSettingsId(), ColumnsSettingsKey,
                        visibleColumnNames);
                    ApplyColumnsVisibilityPreferences();
                }
            }
        }

        /// <summary>
        /// All three IDs stay null and false is returned when there is no selected component, the
        /// revision has no GUID or the vault has no GUID.
        /// </summary>
        protected override bool GetItemNavigateToIDs(out string vaultID, out string itemID, out string revisionID)
        {
            vaultID = itemID = revisionID = null;

            var component = SelectedComponent;
            if (component == null) return false;

            revisionID = component.GetRevision()?.GetGUID();
            if (string.IsNullOrWhiteSpace(revisionID)) return false;

            var currVaultID = Vault?.GetVaultGUID();
            if (string.IsNullOrWhiteSpace(currVaultID)) return false;

            vaultID = currVaultID;
            itemID = component.ItemGUID;

            return true;
        }

        /// <summary>
        /// Sends every offered column to the exporter as header plus "True" or "False" visibility
        /// text. The rows are fetched later, when the provider raises OnGetData, which calls
        /// OnLoadExportedData.
        /// </summary>
        protected override Rt_EDMS.IEDMS_GridDataProvider CreateAndInitExportDataProvider()
        {
            var dictionaryWideString = new DictionaryWideString();

            foreach (var columnInfo in CollectColumnFieldsVisibility())
            {
                if (!("GUID".Equals(columnInfo.FieldName))) //Exclude GUID column, since it is not allowed for export
                    dictionaryWideString.NewPair(columnInfo.Header, columnInfo.Visible.ToString(), out _);
            }

            GridViewDataProvider exportDataProvider = new GridViewDataProvider();
            exportDataProvider.OnGetData += OnLoadExportedData;
            exportDataProvider.SetColumns(dictionaryWideString);

            return exportDataProvider;
        }

        /// <summary>
        /// The caller's navigate flag is replaced: the navigate entry appears only when the current
        /// request has a search filter and placing is allowed.
        /// </summary>
        protected override void ShowAddNewItemPopupImpl(Point screenPosition, bool addNavigateToItem)
        {
            addNavigateToItem = IsNavigateToNeeded();
            base.ShowAddNewItemPopupImpl(screenPosition, addNavigateToItem);
        }

        /// <summary>
        /// Same replacement as for the add-new-item popup.
        /// </summary>
        protected override void ExportDataImpl(Point screenPosition, bool addNavigateToItem)
        {
            addNavigateToItem = IsNavigateToNeeded();
            base.ExportDataImpl(screenPosition, addNavigateToItem);
        }

        /// <summary>
        /// Maps grid field names to search parameter names, for example "State" to "LifeCycle" and
        /// "Folder" to "FolderFullPath". Unlisted names, including "HRID" and "ReleaseDate", pass
        /// through unchanged.
        /// </summary>
        private string GetParamNameByFieldName(string fieldName)
        {
            if (fieldName == "HRID") return "HRID";
            if (fieldName == "Folder") return "FolderFullPath";
            if (fieldName == "ReleaseDate") return "ReleaseDate";
            if (fieldName == "State") return "LifeCycle";
            if (fieldName == "ReleaseNotes") return "ReleaseNote";
            return fieldName;
        }

        /// <summary>
        /// Fields in this list are compared locally through ICustomSortHandler; any other field
        /// needs a new server request. For example, "State" maps to "LifeCycle" and sorts locally,
        /// while "HRID" is not listed and sorts on the server.
        /// </summary>
        private bool CanSortOnClientSide(string fieldName)
        {
            fieldName = GetParamNameByFieldName(fieldName);

            return fieldName == "ReleaseNote" ||
                   fieldName == "LifeCycle" ||
                   fieldName == "Description" ||
                   fieldName == "ItemDescription" ||
                   fieldName == "ContentType" ||
                   fieldName == "RevisionId" ||
                   fieldName == "FolderFullPath" ||
                   fieldName == "AccessRights" ||
                   fieldName == "AncestorRevisionGUID" ||
                   fieldName == "ItemGUID" ||
                   fieldName == "ContentTypeGUID" ||
                   fieldName == "LifeCycleStateGUID" ||
                   fieldName == "FolderGUID" ||
                   fieldName == "RevisionNamingSchemeGUID";
        }

        #region Columns and Cells

        /// <summary>
        /// Yields the nine built-in columns, all of type Visible and sorted by display text. Being
        /// an iterator, each enumeration creates new column objects, so it is enumerated only once,
        /// from InitializeColumns.
        /// </summary>
        private IEnumerable<ColumnViewModel> GetCommonBoundColumns()
        {
            yield return new ColumnViewModel
            {
                Type = GridColumnType.Visible,
                FieldName = "HRID",
                Header = Resources.GridColumn_RevisionId,
                SortMode = GridColumnSortMode.DisplayText,
            };

            // The state cell is drawn by a named template that the view must provide.
            yield return new CustomCellTemplateColumnViewModel
            {
                Type = GridColumnType.Visible,
                FieldName = "State",
                Header = Resources.GridColumn_State,
                SortMode = GridColumnSortMode.DisplayText,
                CellTemplateName = "OptimizedStateWithSquareCellTemplate"
            };

            yield return new ColumnViewModel()
            {
                Type = GridColumnType.Visible,
                FieldName = "Comment",
                Header = Resources.GridColumn_Comment,
                SortMode = GridColumnSortMode.DisplayText,
            };

            yield return new SingleLineTextColumnViewModel
            {
                Type = GridColumnType.Visible,
                FieldName = "Description",
                Header = Resources.GridColumn_Description,
                SortMode = GridColumnSortMode.DisplayText,
            };

            yield return new ColumnViewModel()
            {
                Type = GridColumnType.Visible,
                FieldName = "ReleaseNotes",
                Header = Resources.GridColumn_Note,
                SortMode = GridColumnSortMode.DisplayText,
            };

            yield return new ColumnViewModel()
            {
                Type = GridColumnType.Visible,
                FieldName = "Folder",
                Header = Resources.GridColumn_Folder,
                SortMode = GridColumnSortMode.DisplayText,
            };

            // "G" is the general date and long time format of the current culture.
            yield return new DateTimeColumnViewModel()
            {
                Type = GridColumnType.Visible,
                FieldName = "ReleaseDate",
                Header = Resources.GridColumn_ReleaseDate,
                DisplayFormat = "G",
                SortMode = GridColumnSortMode.DisplayText,
            };

            yield return new ColumnViewModel()
            {
                Type = GridColumnType.Visible,
                FieldName = "ItemHRID",
                Header = Resources.GridColumn_ItemId,
                SortMode = GridColumnSortMode.DisplayText,
            };

            yield return new ColumnViewModel()
            {
                Type = GridColumnType.Visible,
                FieldName = "RevisionId",
                Header = Resources.GridColumn_Revision,
                SortMode = GridColumnSortMode.DisplayText,
            };
        }

        /// <summary>
        /// Every built-in column is cached, but only defaults the user may see are numbered. If all
        /// four defaults are visible, HRID, State, Comment and Description get 1 to 4; if State is
        /// hidden for the user, Comment gets 2 and Description 3.
        /// </summary>
        private void InitializeColumns()
        {
            Columns.Add(iconColumn);

            int visibleIndex = 1;
            foreach (var baseColumn in GetCommonBoundColumns())
            {
                allColumns[baseColumn.FieldName] = baseColumn;
                ApplyColumnFilterPopupStyle(baseColumn);

                var isColumnVisibleForUser = IsModelFolder
                    ? ColumnVisibilityHelper.IsVisibleForUser(baseColumn.FieldName) && ModelFolderColumnsVisibilityHelper.IsVisible(baseColumn.FieldName)
                    : ColumnVisibilityHelper.IsVisibleForUser(baseColumn.FieldName);

                if (isColumnVisibleForUser && defaultVisibleColumnFieldNames.Contains(baseColumn.FieldName))
                {
                    baseColumn.VisibleIndex = visibleIndex;
                    visibleColumnsLocalPreferences.Add(new ColumnVisibilityViewModel {FieldName = baseColumn.FieldName, VisibleIndex = visibleIndex});

                    visibleIndex++;
                }
            }
        }

        /// <summary>
        /// Only filterable columns are changed: their filter waits for confirmation and uses the
        /// checked list with tree popup. Other columns are left as they are.
        /// </summary>
        private void ApplyColumnFilterPopupStyle(ColumnViewModel column)
        {
            if (column.CanFilter)
            {
                column.ImmediateUpdateColumnFilter = false;
                column.FilterPopupMode = GridColumnFilterPopupMode.AsCheckedListBoxWithTreeListFilter;
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Export uses its own request built from a fresh context, so lastSearchRequest and the
        /// grid's paging are not touched. Passing false for sourceChanged carries over the current
        /// server-side sort.
        /// </summary>
        private async void OnLoadExportedData(List<string> argColumns, EventHandler<DataSourceEventArgs> dataProcessor)
        {
            if (dataProcessor == null || Vault == null) return;

            var searchRequest = CreateDefaultSearchContext(Vault, Folder, Vault.CreateAsyncContext(), false);
            // Load in the max amount per request
            searchRequest.ShowOptions = new FolderItemsShowInfo {AllPages = true};
            // A new export service is resolved for each export and given the request and the
            // grid's data callback before loading the requested columns.
            var flexibleBrowserExportDataService = compositionService.TryResolve<IFlexibleBrowserExportDataService>();
            flexibleBrowserExportDataService.Initialize(searchRequest, dataProcessor);
            await flexibleBrowserExportDataService.LoadData(argColumns);
        }

        #endregion

        /// <summary>
        /// Sends at most one selection notification per idle cycle. Each call replaces
        /// lastActionForUpdate, but only a call made while none is scheduled queues a dispatcher
        /// callback at ApplicationIdle priority. The callback runs the latest action and clears
        /// isUpdateScheduled, so quick repeated selections report only the final one.
        /// </summary>
        private void SendNotificationFolderLoaded(ComponentItemViewModel component)
        {
            var currentComponent = component;
            lastActionForUpdate = () =>
            {
                // A null component reports a selection with no item and no revision.
                if (component == null)
                {
                    SendNotificationFolderSelected(null, null);
                }
                else if (currentComponent != null)
                {
                    var c = currentComponent;
                    SendNotificationFolderSelected(c.GetItem(), c.GetRevision());
                }
                else
                {
                    SendNotificationEmptyFolderLoaded();
                }

                isUpdateScheduled = false;
            };

            //there is a case when method can be called twice
            //we should consider lastActionForUpdate instead of component that passed as a parameter. Otherwise, there can be race condition.
            if (isUpdateScheduled) return;

            // The lambda reads the field when it runs, not when it is queued, so a later call
            // before idle time still wins.
            Application.Current?.Dispatcher?.BeginInvoke(DispatcherPriority.ApplicationIdle, (Action) (() => { lastActionForUpdate(); }));

            isUpdateScheduled = true;
        }

        #region Apply filter and grouping

        /// <summary>
        /// Turns the service state of the current request into a ComponentsSearchResult. Nothing
        /// happens without a request, without state, or when that request was cancelled. Planned
        /// revisions are dropped when NeedExcludePlannedRevisions(false) says so. completed is true
        /// only for the FinishLoading event.
        /// </summary>
        private void HandleSearchManagerLoadedData(bool addedNewData, bool completed)
        {
            if (lastSearchRequest == null)
                return;

            var searchData = searchService.GetState(lastSearchRequest);
            if (searchData == null || searchData.Request.Cancellation.IsCancellationRequested)
                return;

            var components = searchData.Items;

            // Hide any 'Planned' state items
            lastFetchedComponents = (NeedExcludePlannedRevisions(false) ? components.Where(cmp => !ItemStateHelper.IsPlannedStateName(cmp.State)) : components).ToList();

            // TotalCount is the server total, while Components holds the filtered list fetched so
            // far, so with planned items removed the two can differ.
            var result = new ComponentsSearchResult
            {
                TotalCount = searchData.TotalAmount,
                Request = lastSearchRequest,
                AddedNewData = addedNewData,
                IsCompleted = completed,

                SearchFilterGUID = lastSearchRequest.SearchFilterGUID,
                FocusedRevisionID = GetFocusedRevisionID(Context),

                Components = lastFetchedComponents,
                AllParameters = searchService.GetCachedParameterTypes(lastSearchRequest),
                RequiredParameters = lastSearchRequest.RequiredParameters.ToList()
            };

            // Paging info is sent before the rows are processed.
            SendNotificationPagingInfo();
            ProcessSearchResult(result);
        }

        /// <summary>
        /// Reports paging to the frame with a zero-based page number from the loaded count. For
        /// example, 300 loaded with size 150 gives page 1, and 200 loaded gives 200/150-1 = 0 by
        /// integer division. A size of zero or less returns early, which also avoids dividing by
        /// zero.
        /// </summary>
        private void SendNotificationPagingInfo()
        {
            if (Folder == null || FolderDetailsFrame == null || lastSearchRequest == null) return;
            if (lastSearchRequest.PageOptions.Size <= 0) return;

            var totalNumberOfItems = searchService.GetTotalAmount(lastSearchRequest);

            var folderItemsLoadedNotification = new FolderItemsLoaded
            {
                TotalItemsCount = totalNumberOfItems,
                CurrentPageItemsCount = lastFetchedComponents?.Count() ?? 0,
                CurrentPage = searchService.GetLoadedCount(lastSearchRequest) / lastSearchRequest.PageOptions.Size - 1
            };

            FolderDetailsFrame.TransmitToManager(folderItemsLoadedNotification);
        }

        /// <summary>
        /// The frame's content type filter wins when it is not empty. Otherwise the special folder
        /// gets an empty filter, and other folders get the content type mapped from their folder
        /// type, or empty when there is no mapping.
        /// </summary>
        private string GetContentTypeFilter(Rt_EDMS.IULB_Folder folder)
        {
            string contentTypeFilter = null;
            if (FolderDetailsFrame != null)
            {
                contentTypeFilter = FolderDetailsFrame.GetContentTypeFilter();
                if (!string.IsNullOrEmpty(contentTypeFilter))
                {
                    return contentTypeFilter;
                }
            }

            return string.Equals(folder.GetGUID(), "CBD6C510-B4E4-4BEB-8825-A135A0494234") ? string.Empty : ContentTypeHelper.ContentTypeGuidByFolderTypeGuid(folder.GetFolderTypeGUID()) ?? string.Empty;
        }

        /// <summary>
        /// Returns the context itself as a search filter only when it supports that service;
        /// otherwise null is passed to the request.
        /// </summary>
        private Rt_EDMS.IEDM_SearchFilter QuerySearchFilter(Rt_EDMS.IEDM_AsyncContext context)
        {
            if (!DXP.Utils.SupportsService(context, "EDM_SearchFilter", Logger.Error)) return null;

            return context as Rt_EDMS.IEDM_SearchFilter;
        }

        /// <summary>
        /// Builds a request for the folder with content type filter, optional focus filters, paging
        /// and, when the source is unchanged, the server-side sort of the first column that cannot
        /// be sorted locally.
        /// </summary>
        private VaultSearchRequest CreateDefaultSearchContext(Rt_EDMS.IEDMS_Vault vault, Rt_EDMS.IULB_Folder folder, Rt_EDMS.IEDM_AsyncContext context, bool sourceChanged)
        {
            var searchRequest = new VaultSearchRequest(vault, folder, context, QuerySearchFilter(context))
            {
                ContentTypeFilter = GetContentTypeFilter(folder),
            };

            // Focus GUIDs from navigation are trimmed and applied only when set and not blank.
            if (IsNavigationOptionFilteredSet(context))
            {
                string strFocusItemRevGUID = context.GetParameter("Nav_FocusRevisionGUID", string.Empty);
                if (!string.IsNullOrWhiteSpace(strFocusItemRevGUID)) searchRequest.FilterItemRevisionGUID = strFocusItemRevGUID.Trim();

                string strFocusItemGUID = context.GetParameter("Nav_FocusItemGUID", string.Empty);
                if (!string.IsNullOrWhiteSpace(strFocusItemGUID)) searchRequest.FilterItemGUID = strFocusItemGUID.Trim();
            }

            searchRequest.ObjectClass = Rt_EDMS.TEDM_ObjectClass.EDM_OBJECT_CLASS_ITEM;
            // ContentType is ignored as a parameter unless the folder's description equals the
            // generic search result description (current culture, ignoring case).
            if (!string.Equals(folder.GetDescription(), Resources.FolderDescription_GenericSearchResult, StringComparison.CurrentCultureIgnoreCase))
            {
                searchRequest.IgnoredParameters.Add("ContentType");
            }

            // Size is 2500 when all pages are shown and 150 otherwise. Nav_DeltaPage must be an
            // integer string, because int.Parse throws on anything else; it defaults to "0" when
            // absent.
            var pageInfo = new FolderItemsShowPageInfo
            {
                Size = searchRequest.ShowOptions.AllPages ? 2500 : 150, 
                Delta = int.Parse(context.GetParameter("Nav_DeltaPage", "0"))
            };

            // In the same folder the page moves by the delta from the last page number: last page
            // 2 with delta 1 gives 3, with delta -1 gives 1. For another folder the page number
            // keeps its default.
            if (IsSameFolder(searchRequest))
            {
                pageInfo.Number = lastSearchRequest.PageOptions.Number + pageInfo.Delta;
            }

            searchRequest.PageOptions = pageInfo;

            // After a source change any sort is dropped, since OnDataSourceChanged also clears
            // ungrouped sort orders.
            if (!sourceChanged)
            {
                // A result without a column name or an order leaves SortOptions unset.
                var sortInfo = GetSortInfo().FirstOrDefault(si => !CanSortOnClientSide(si.ColumnName));
                if (!string.IsNullOrWhiteSpace(sortInfo.ColumnName) && !string.IsNullOrWhiteSpace(sortInfo.Order))
                {
                    // The parameter type is looked up in the cached types of the previous request
                    // when one exists, otherwise in those of the new request.
                    sortInfo.ColumnType = GetParameterType(lastSearchRequest ?? searchRequest, sortInfo.ColumnName);
                    searchRequest.SortOptions = sortInfo;
                }
            }

            return searchRequest;
        }

        /// <summary>
        /// Derives a row count from the grid height at 20 px per row, doubled: a 600 px grid gives
        /// 2 × 600 / 20 = 60. Heights of 20 px or less give 150.
        /// </summary>
        private int GetSearchQueryPageSize()
        {
            var listViewHeight = GridViewHeight;
            const int listViewRowHeight = 20;
            const int generousCoeff = 2;
            return (int) (listViewHeight > listViewRowHeight ? generousCoeff * GridViewHeight / listViewRowHeight : 150.0);
        }

        /// <summary>
        /// Returns the type the service cached for the parameter, or an empty string when no map
        /// exists or the name is not in it.
        /// </summary>
        private string GetParameterType(VaultSearchRequest searchRequest, string fieldName)
        {
            var paramValueMap = searchService.GetCachedParameterTypes(searchRequest);
            if (paramValueMap == null ||
                !paramValueMap.TryGetValue(fieldName, out var paramValue))
            {
                paramValue = string.Empty;
            }

            return paramValue;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private bool IsSameFolder(VaultSearchRequest searchRequest)
        {
            // Compares folder GUIDs with ==, so case matters here.
            return lastSearchRequest != null && lastSearchRequest.FolderGUID == searchRequest.FolderGUID;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private bool IsNavigateToNeeded()
        {
            // The navigate entry needs a current request with a search filter and placing allowed.
            return lastSearchRequest != null && lastSearchRequest.IsSearchFilterAvailable && AllowPlace;
        }

        /// <summary>
        /// Reloads the stored visible columns (defaults when none are stored), translated to field
        /// names and filtered to those the user may see. Returns true only when that list is not
        /// empty and differs in content or order from the current one; it then replaces the list
        /// and numbers it from 1. For example, stored HRID, State, Weight against current HRID,
        /// State gives Weight index 3.
        /// </summary>
        private bool UpdateLocalVisibilityPreferences()
        {
            if (Folder == null) return false;

            var columnFieldNames = ColumnNameProvider.TranslateNames(UserPreferencesService.GetVisibleColumns(
                    GetColumnsSettingsId(), ColumnsSettingsKey, Vault, defaultVisibleColumnNames), visibilityToFieldMap)
                .Where(ColumnVisibilityHelper.IsVisibleForUser)
                .ToList();
            if (!columnFieldNames.Any() ||
                columnFieldNames.SequenceEqual(visibleColumnsLocalPreferences.Select(ci => ci.FieldName), StringComparer.CurrentCulture)) return false;

            visibleColumnsLocalPreferences.Clear();
            visibleColumnsLocalPreferences.AddRange(columnFieldNames.Select((txt, i) => new ColumnVisibilityViewModel {FieldName = txt, VisibleIndex = i + 1}));

            return visibleColumnsLocalPreferences.Any();
        }

        /// <summary>
        /// Columns are fully rebuilt only when the stored preferences differ from the local list.
        /// </summary>
        private void ApplyColumnsVisibilityPreferences()
        {
            if (UpdateLocalVisibilityPreferences())
            {
                UpdateColumns(true);
            }
        }

        /// <summary>
        /// Makes sure a cached column exists for each parameter name and that its Type matches the
        /// current lastResult. Returns true when at least one new column was created.
        /// </summary>
        private bool UpdateColumnsCache(IEnumerable<string> allParameters)
        {
            var needApplyLocalVisibilityInfo = false;

            foreach (var parameter in allParameters)
            {
                var newColumnAdded = !allColumns.TryGetValue(parameter, out var column);
                if (newColumnAdded)
                {
                    needApplyLocalVisibilityInfo = true;
                    column = new ColumnViewModel
                    {
                        FieldName = parameter,
                        Header = parameter,
                        Type = CalculateUnboundColumnType(parameter),
                        SortMode = GridColumnSortMode.DisplayText
                    };
                    ApplyColumnFilterPopupStyle(column);

                    allColumns.Add(column.FieldName, column);
                    // The message is written only when diagnostics are on.
                    Logger.DebugIf(DeepDiagnosticsOn && newColumnAdded, "FlexibleBrowseItems: Added parameter column '" + parameter + "' to cache.");
                }
                else
                {
                    var actualType = CalculateUnboundColumnType(parameter);
                    if (column.Type != actualType)
                    {
                        // When the same parameter is defined in multiple folders with the same bound/unbound type, but different
                        // data types, then there is no way we can accurately come up with a proper value. The situation is 
                        // not normal, where it will be encountered and it will probably cause inconsistency in any client.
                        // For our particular case, we will use the LAST folder state as determine for the way the parameter should
                        // be displayed.
                        column.Type = actualType;
                        ApplyColumnFilterPopupStyle(column);
                    }
                }
            }

            return needApplyLocalVisibilityInfo;
        }

        /// <summary>
        /// A known parameter that is not of the text type becomes a real-valued bound column. Text
        /// parameters and names missing from lastResult.AllParameters become event-driven unbound
        /// columns, so a column's type can change between results.
        /// </summary>
        private GridColumnType CalculateUnboundColumnType(string parameter)
        {
            return IsPhysicalParameter(parameter, out var isText) && !isText
                ? GridColumnType.BoundTextValueReal
                   : GridColumnType.UnBoundEventDriven;
        }

        /// <summary>
        /// Converts required parameter names to column names and appends any that are missing to
        /// the local preferences, without a visible index. Returns true when something was
        /// appended; existing entries are never reordered.
        /// </summary>
        private bool AddRequiredParametersToLocalVisibilityPreferences(IEnumerable<string> requiredParameters)
        {
            var needApplyLocalVisibilityInfo = false;

            foreach (var parameter in requiredParameters.Select(VaultExplorer.Common.Utils.ParameterNameConverter.ConvertParameterToColumnName))
            {
                var notContainsCurrentColumnInfo = visibleColumnsLocalPreferences.FindIndex(ci => string.Equals(ci.FieldName, parameter, StringComparison.CurrentCulture)) == -1;
                if (notContainsCurrentColumnInfo)
                {
                    needApplyLocalVisibilityInfo = true;
                    visibleColumnsLocalPreferences.Add(new ColumnVisibilityViewModel {FieldName = parameter});
                }

                Logger.DebugIf(DeepDiagnosticsOn && notContainsCurrentColumnInfo, "FlexibleBrowseItems: Added parameter column '" + parameter + "' to grid.");
            }

            return needApplyLocalVisibilityInfo;
        }

        /// <summary>
        /// Yields grouped columns first, by GroupIndex, and then the visible ones not already
        /// grouped. Visible HRID, State, Comment with State grouped gives State, HRID, Comment. The
        /// output is lazy and re-enumerates groupedColumns for each visible entry.
        /// </summary>
        private IEnumerable<ColumnVisibilityViewModel> MergeColumnInfos(IEnumerable<ColumnVisibilityViewModel> visibleColumns, IEnumerable<ColumnVisibilityViewModel> groupedColumns)
        {
            foreach (var gci in groupedColumns.OrderBy(ci => ci.GroupIndex, VisibleIndexComparisonHelper.Default))
            {
                yield return gci;
            }

            // select remaining
            foreach (var ci in visibleColumns.Where(ci => !groupedColumns.Any(gci => string.Equals(gci.FieldName, ci.FieldName, StringComparison.CurrentCulture))))
            {
                yield return ci;
            }
        }

        /// <summary>
        /// Snapshot of allColumns values from the previous UpdateColumns, used to find columns that
        /// exist but were not placed in the grid.
        /// </summary>
        private List<ColumnViewModel> CurrentColumns {get; set;}
        /// <summary>
        /// Rebuilds the grid columns. A reset clears everything; otherwise only the icon column at
        /// position 0 is replaced, and columns already present stay. Change events are suppressed
        /// until the block ends.
        /// </summary>
        private void UpdateColumns(bool needReset)
        {
            Logger.DebugIf(DeepDiagnosticsOn, $"FlexibleBrowseItems: UpdateColumns(reset:{needReset}) started from {Columns.Count} columns.");
            using (Columns.DeclareSuppressChangeEventsBlock())
            {
                if (needReset)
                {
                    Columns.Clear();
                }
                else
                {
                    Columns.RemoveAt(0);
                }

                Columns.Insert(0, iconColumn);
                iconColumn.VisibleIndex = 0;
                iconColumn.GroupIndex = -1;

                var currVisibleIndex = 1;
                // Entries must exist in allColumns and be allowed by the license for this vault;
                // skipped entries use up no index. Grouped State, then HRID and Comment, gives 1,
                // 2 and 3.
                foreach (var cv in MergeColumnInfos(visibleColumnsLocalPreferences, activeGrouping))
                {
                    if (allColumns.TryGetValue(cv.FieldName, out var column) && LicenseAccessibility.IsParameterAllowed(Vault, column.FieldName))
                    {
                        column.VisibleIndex = currVisibleIndex++;
                        if (needReset || !Columns.Contains(column))
                        {
                            Columns.Add(column);
                        }
                    }
                }

                if (CurrentColumns == null)
                {
                    CurrentColumns = allColumns.Values.ToList();
                }

                // Despite its name, this list collects every column model that has a position:
                // those in the grid and those given a trailing position below.
                var unselectedButPreviouslyAddedColumnIndex = new List<ColumnViewModel>();
                var notSelectedNewColumns = new List<ColumnViewModel>(CurrentColumns);
                // Trailing positions start right after the last grid column, the icon column
                // included.
                var lastSelectedColumnIndex = Columns.Count;
                foreach (var item in Columns)
                {
                    var columnViewModel = CurrentColumns.FirstOrDefault(column =>
                        string.Equals(column.FieldName, item.FieldName, StringComparison.OrdinalIgnoreCase));
                    if (columnViewModel != null)
                    {
                        unselectedButPreviouslyAddedColumnIndex.Add(columnViewModel);
                        notSelectedNewColumns.Remove(columnViewModel);
                    }
                }

                // Columns absent from the grid keep their previous relative order but are hidden
                // and moved behind the grid columns. With four grid columns, hidden Weight (old
                // index 2) and Folder (old index 5) become 4 and 5.
                foreach (var columnViewModel in notSelectedNewColumns.OrderBy(x => x.VisibleIndex)
                    .ToList())
                {
                    columnViewModel.VisibleIndex = lastSelectedColumnIndex;
                    columnViewModel.Visible = false;
                    unselectedButPreviouslyAddedColumnIndex.Add(columnViewModel);
                    lastSelectedColumnIndex++;
                }

                // Copies the computed indexes onto the cached columns, matching field names
                // without regard to case.
                foreach (var columnViewModel in allColumns.Values.ToList())
                {
                    var unselectedViewModel = unselectedButPreviouslyAddedColumnIndex.FirstOrDefault(x =>
                        string.Equals(x.FieldName, columnViewModel.FieldName, StringComparison.OrdinalIgnoreCase));
                    if (unselectedViewModel != null)
                    {
                        columnViewModel.VisibleIndex = unselectedViewModel.VisibleIndex;
                    }
                }

                // Refreshed so columns added since the last rebuild are part of the next
                // comparison.
                CurrentColumns = allColumns.Values.ToList();
            }
            Logger.DebugIf(DeepDiagnosticsOn, $"FlexibleBrowseItems: UpdateColumns(reset:{needReset}) finished with {Columns.Count} columns.");
        }

        #endregion

        /// <summary>
        /// Runs both from SetState and from the StartLoading event. The focused revision in the
        /// context takes priority over the current selection. The stored message is cleared through
        /// its field, and the IsLoading setter then raises MessagePanelDisplayText.
        /// </summary>
        private void OnStartLoadingData(SearchActionInfo searchActionInfo = null)
        {
            // Remember current component's guid for later setting up previous selected component on load
            var focusedRevisionGuid = GetFocusedRevisionID(Context);
            lastSelectedComponentGuid = string.IsNullOrEmpty(focusedRevisionGuid) ? SelectedComponent?.GUID : focusedRevisionGuid;
            messagePanelDisplayText = null;
            IsLoading = true;
        }

        /// <summary>
        /// The service's error text replaces the panel message, and Components is re-raised so
        /// bindings update.
        /// </summary>
        private void OnLoadDataError(SearchActionInfo searchActionInfo)
        {
            MessagePanelDisplayText = searchActionInfo.Error;
            IsLoading = false;

            OnPropertyChanged(nameof(Components));
        }

        /// <summary>
        /// Applies a result to the grid. A refresh with no new data and an unchanged row count only
        /// re-sends the selection and refreshes columns. Otherwise rows are cleared or appended,
        /// the teaser and columns are updated, the selection is restored and the folder cache is
        /// marked synced. The finally block stops and reports the folder-select timing on every
        /// call.
        /// </summary>
        private void ProcessSearchResult(ComponentsSearchResult result)
        {
            try
            {
                // There are no new components loaded, just need for UI update 
                if (!result.AddedNewData)
                {
                    // The check needs the first row to belong to the current folder and the real
                    // row count to equal the result count; an empty grid matches only while the
                    // folder GUID is null too.
                    var actualComponentsFolder = Components.FirstOrDefault()?.FolderGUID;
                    var expectedComponentsFolder = Folder?.GetGUID();
                    if (actualComponentsFolder == expectedComponentsFolder)
                    {
                        if (Components.Count(x => !x.IsLastRow) == result.Components.Count)
                        {
                            if (!sortingMonitor.IsBusy && !scrollMonitor.IsBusy)
                            {
                                SendNotificationFolderLoaded(SelectedComponent);
                                UpdateColumnsCacheAndVisibility();
                            }

                            // Returning here skips the code after the finally block but not the
                            // finally itself.
                            return;
                        }
                    }
                }
                
                RemovePartSearchTeaser();
                // The request comparison uses the flags passed here. A first result with no stored
                // request always counts as changed.
                var isFilterChanged = lastResult.Request == null || !lastResult.Request.EqualTo(result.Request, true, true, false, true, false);
                lastResult = result;

                // Known sources of data: user click on sort header and folder selection on folder tree (we clear grid before folder loaded)
                if (isFilterChanged || result.Request.PageOptions.Number <= 0)
                {
                    // A page number of zero or less means a first page, so old rows are dropped
                    // even when the filter is the same.
                    Items.Clear();
                }

                using (Items.DeclareSuppressChangeEventsBlock())
                {
                    var firstAdded = 0;
                    // When we're requesting only next page, grid manager can be updated already - avoid components dup
                    if (result.Request.JustNextPageRequested && !isFilterChanged)
                    {
                        // The next page may overlap rows already shown. Rows up to the last
                        // occurrence of the grid's last GUID are skipped: with 150 rows ending in
                        // X and X at index 149 of a 300-item result, rows 150 to 299 are added.
                        // When X is not found, the index is -1 and every row is added.
                        var lastItemInGrid = Components.LastOrDefault(x => !x.IsLastRow);
                        if (lastItemInGrid != null)
                        {
                            firstAdded = result.Components.FindLastIndex(x => x.GUID == lastItemInGrid.GUID) + 1;
                        }
                    }

                    for (var i = firstAdded; i < result.Components.Count; i++)
                    {
                        var item = result.Components[i];
                        Items.Add(new ComponentItemViewModel(item));
                    }

                    // The teaser is appended once everything the server counts has been fetched.
                    if (result.Components.Count >= result.TotalCount)
                    {
                        AddPartSearchTeaser();
                    }
                    
                    // With a filter set, the teaser gets the full-text string of the current
                    // search filter.
                    if(!string.IsNullOrEmpty(lastSearchRequest?.Filter))
                        PartSearchTeaser.StartSearch(lastSearchRequest?.SearchFilter?.GetFullTextSearchString());
                }

                // Server sorting doesn't change visibility, but the page should be sorted in regular way - no grid reset
                if (!isServerSideSorting)
                {
                    // During a server sort the existing column layout is kept.
                    UpdateColumnsCacheAndVisibility();
                }

                needResetColumns = false;

                // Process selection change
                IsLoading = !result.IsCompleted;
                // Reselects the remembered revision, falling back to the first row; with nothing
                // remembered, the first real row is chosen.
                if (AnyComponents)
                {
                    SelectedItem = !string.IsNullOrEmpty(lastSelectedComponentGuid)
                        ? Components.FirstOrDefault(x => x.GUID == lastSelectedComponentGuid) ?? Components.First()
                        : Components.FirstOrDefault(x => !x.IsLastRow);
                }
                else
                {
                    // Only the special folder switches to the no-search-items message, which also
                    // turns AllowAddItems off.
                    if (Folder?.GetGUID() == "CBD6C510-B4E4-4BEB-8825-A135A0494234")
                    {
                        MessagePanelDisplayText = Resources.Message_NoSearchItems;
                    }
                }

                // Marks the folder synced for this vault and service token, so the next SetState
                // does not treat it as outdated.
                FoldersCacheStateManager.SetState(Vault.GetVaultGUID(), Folder.GetGUID(), searchService.Token, new FolderCacheState(true));
            }
            finally
            {
                if (result.IsCompleted)
                {
                    IsLoading = false;
                }

                // Stopping an already stopped stopwatch keeps its elapsed time, so later pages
                // report the same value again.
                selectFolderMetrics.Stop();
                AnalyticsMonitorService.TrackFeatureValueAnalytic("VE.SelectFolder", selectFolderMetrics.ElapsedMilliseconds);
            }

            // On the normal path loading is turned off and the two derived flags are re-raised.
            IsLoading = false;
            RaisePropertyChanged(nameof(AnyComponents));
            RaisePropertyChanged(nameof(WorkspaceComponentsPromotionVisible));
        }

        /// <summary>
        /// The order matters. Column objects are created and typed from all and required parameters
        /// before preferences refer to them. The visibility preferences are always re-read, but
        /// they force a reset only when needResetColumns is set; new required parameters always do.
        /// A reset also happens when nothing is grouped; otherwise the grouped layout is updated in
        /// place.
        /// </summary>
        private void UpdateColumnsCacheAndVisibility()
        {
            using (ColumnsUpdateMonitor.DeclareBusyBlock())
            {
                // The order is important! This is the visible column init.
                UpdateColumnsCache(lastResult.AllParameters.Keys);
                UpdateColumnsCache(lastResult.RequiredParameters);
                var needUpdateVisibility = UpdateLocalVisibilityPreferences() && needResetColumns; // resetting column selection or folder change
                needUpdateVisibility = AddRequiredParametersToLocalVisibilityPreferences(lastResult.RequiredParameters) || needUpdateVisibility;
                UpdateColumns(needUpdateVisibility || !activeGrouping.Any());
            }
        }

        /// <summary>
        /// Clears selection, rows and ungrouped sort orders before a new load and remembers whether
        /// the next result may reset the columns.
        /// </summary>
        private void OnDataSourceChanged(bool folderOrVaultChanged)
        {
            needResetColumns = folderOrVaultChanged;
            
            // Ignore late handling of closed vault/folder (boundary case)
            if (needResetColumns != folderOrVaultChanged) return;
            
            // Clear selection, don't miss any unwanted event handler call
            SelectedItem = null;

            // Marks sorting busy while the rows are cleared, so the selection and column refresh
            // in ProcessSearchResult and the forced click notification follow the busy rules
            // during the clear.
            using (sortingMonitor.DeclareBusyBlock())
            {
                using (Items.DeclareSuppressChangeEventsBlock())
                {
                    Items.Clear();
                }
            }

            // Grouped columns keep their sort order.
            ClearSorting();
        }
       
        /// <summary>
        /// Returns clones of the columns the user may choose from: visible for the user (plus the
        /// model-folder rule), and either built-in or present in the current result's parameters.
        /// When no parameters are known, every cached column qualifies. Clones are ordered by their
        /// own ordering, then by header.
        /// </summary>
        private IList<ColumnVisibilityViewModel> CollectColumnFieldsVisibility()
        {
            var currentFolderParams = lastResult.AllParameters;
            var actualColumnsInfo = allColumns.Values.Where(column => IsModelFolder
                ? ColumnVisibilityHelper.IsVisibleForUser(column.FieldName) && ModelFolderColumnsVisibilityHelper.IsVisible(column.FieldName)
                : ColumnVisibilityHelper.IsVisibleForUser(column.FieldName))
                .Where(column => column.Type == GridColumnType.Visible || currentFolderParams == null || currentFolderParams.ContainsKey(column.FieldName))
                .Select(column => column.CloneVisibilityModel())
                .OrderBy(column => column)
                .ThenBy(column => column.Header)
                .ToList();

            // This is performed for columns, that can be added to UI, but not actually there
            // So when user 'select visible columns' - the columns, that are hidden for user, are not returned to service so there is no 
            // infinite number of useless visibility entries for some columns 
            foreach (var item in actualColumnsInfo.Where(column => Columns.Any(vc => vc.FieldName == column.FieldName) && column.VisibleIndex >= 0))
            {
                // Only the clones are marked visible; the live columns are not changed.
                item.Visible = true;
            }

            return actualColumnsInfo;
        }

        /// <summary>
        /// A right click on the column header or group panel opens column selection. Elsewhere, the
        /// export popup opens only when there are rows.
        /// </summary>
        private void DoShowPopup(GridCommandParameterBase parameter)
        {
            if (parameter is GridViewCommandParameter gridViewParams)
            {
                if (gridViewParams.ScreenPosition.HasValue)
                {
                    if (gridViewParams.InColumnHeader || gridViewParams.InGroupPanel)
                    {
                        ShowSelectColumnsPopup(gridViewParams.ScreenPosition.Value);
                    }
                    else if (AnyComponents)
                    {
                        ShowExportDataPopup(gridViewParams.ScreenPosition.Value, false);
                    }
                }
            }
        }

        /// <summary>
        /// Only the first sorted column counts. Locally sortable fields are ordered by the grid
        /// through ICustomSortHandler with no request. Other fields reload from the server, and
        /// only when column or direction differ from the current request.
        /// </summary>
        private async Task DoSorting(object parameter)
        {
            if (parameter == null || lastSearchRequest == null || sortingMonitor.IsBusy) return;

            var sortInfo = GetSortInfo().FirstOrDefault();
            if (string.IsNullOrWhiteSpace(sortInfo.ColumnName) || string.IsNullOrWhiteSpace(sortInfo.Order))
            {
                return;
            }

            if (!CanSortOnClientSide(sortInfo.ColumnName))
            {
                // The comparison is exact and case-sensitive on both the column name and the order
                // text.
                var lastSortInfo = lastSearchRequest.SortOptions;
                var isSortChanged = sortInfo.ColumnName != lastSortInfo.ColumnName || sortInfo.Order != lastSortInfo.Order;

                if (isSortChanged)
                {
                    RemovePartSearchTeaser();
                    // Keeps ProcessSearchResult from rebuilding columns while the sorted pages
                    // arrive.
                    isServerSideSorting = true;

                    try
                    {
                        // A clone is sorted, so the previous request object keeps its old sort
                        // options.
                        var newRequest = lastSearchRequest.Clone();
                        sortInfo.ColumnType = GetParameterType(newRequest, sortInfo.ColumnName);
                        newRequest.SortOptions = sortInfo;
                        // lastSearchRequest is replaced before the load starts, because results that
                        // arrive during the load are matched against it.
                        lastSearchRequest = newRequest;
                        using (sortingMonitor.DeclareBusyBlock())
                        {
                            await searchService.LoadDataAsync(newRequest);
                        }
                    }
                    finally
                    {
                        // Runs even when the load throws, so the teaser returns and the flag is
                        // always reset.
                        AddPartSearchTeaser();
                        isServerSideSorting = false;
                    }
                }
            }
        }

        /// <summary>
        /// Only one folder type shows a teaser. The last teaser row is removed if there is one.
        /// </summary>
        private void RemovePartSearchTeaser()
        {
            if (Folder.GetFolderTypeGUID() != "89B6B381-D64E-456E-BF2A-E08CBB186A84") return;

            var teaser = Items.LastOrDefault(x => x.IsLastRow);
            if (teaser != null)
            {
                Items.Remove(teaser);
            }
        }

        /// <summary>
        /// At most one teaser is kept, always appended at the end of Items.
        /// </summary>
        private void AddPartSearchTeaser()
        {
            if (Folder.GetFolderTypeGUID() != "89B6B381-D64E-456E-BF2A-E08CBB186A84") return;

            var teaser = Items.LastOrDefault(x => x.IsLastRow);

            if(teaser == null)
                Items.Add(new LastRowViewModel());
        }

        private async Task DoLoadNextPage(object state)
        {
            // The backing field is read directly here. No next page is requested while any load is
            // still in progress, or before any request exists.
            if (isLoading || lastSearchRequest == null) return;

            // Max number of items in folder view is reached
            var searchState = searchService.GetState(lastSearchRequest);
            // Teaser rows are excluded so they do not count toward the server total.
            if (searchState != null && Components.Count(x => !x.IsLastRow) >= searchState.TotalAmount)
            {
                return;
            }

            // Compute next page number
            var request = lastSearchRequest.Clone();
            // The service decides the next page number from what it has loaded for the current
            // request.
            var pageOptions = request.PageOptions;
            pageOptions.Number = searchService.GetPageNumber(lastSearchRequest);
            request.PageOptions = pageOptions;
            // Tells ProcessSearchResult to skip rows already in the grid instead of clearing it.
            request.JustNextPageRequested = true;
            // Replaced before loading so the page events read this request's state.
            lastSearchRequest = request;

            // Load data
            using (scrollMonitor.DeclareBusyBlock())
            {
                await searchService.LoadDataAsync(request);
            }
        }

        /// <summary>
        /// Saves column changes from the grid. With no fields passed, grouping and visibility are
        /// read from the current columns and saved only if some column is visible. With fields
        /// passed, grouping comes from them, columns not listed are hidden and removed from the
        /// grid, and the list is saved even when it ends up empty.
        /// </summary>
        protected override void PersistChangedColumnsImpl(IEnumerable<ColumnVisibilityViewModel> orderedColumnFields)
        {
            if (!orderedColumnFields.Any())
            {
                var columnFields = CollectColumnFieldsVisibility();

                // Apply actual grouping and remember them
                activeGrouping.Clear();
                // Grouped entries are those with GroupIndex above -1, kept in group order.
                activeGrouping.AddRange(columnFields.Where(ci => ci.GroupIndex > -1).OrderBy(ci => ci.GroupIndex, VisibleIndexComparisonHelper.Default));

                var translatedColumnNames = ColumnNameProvider.TranslateNames(
                    columnFields
                        .Where(c => c.Visible)
                        .Select(cv => cv.FieldName), fieldToVisibilityMap);

                var visibleColumnNames = IsModelFolder ? translatedColumnNames
                    .Where(x => ColumnVisibilityHelper.IsVisibleForUser(x) && ModelFolderColumnsVisibilityHelper.IsVisible(x)) : translatedColumnNames
                    .Where(ColumnVisibilityHelper.IsVisibleForUser);

                if (visibleColumnNames.Any())
                {
                    UserPreferencesService.SetVisibleColumns(GetColumnsSettingsId(), ColumnsSettingsKey, visibleColumnNames);
                }
            }
            else
            {
                // Apply actual grouping and remember them
                activeGrouping.Clear();
                activeGrouping.AddRange(orderedColumnFields.Where(ci => ci.GroupIndex > -1).OrderBy(ci => ci.GroupIndex, VisibleIndexComparisonHelper.Default));

                // Hide unselected columns
                foreach (var column in allColumns)
                {
                    // Keys are compared with == here, so case matters.
                    if(!orderedColumnFields.Any(vc => vc.FieldName == column.Key) && column.Value.Visible)
                    {
                        column.Value.Visible = false;
                        Columns.Remove(column.Value);
                    }
                }
                
                var translatedColumnNames = ColumnNameProvider.TranslateNames(orderedColumnFields.Select(ci => ci.FieldName), fieldToVisibilityMap);
                var visibleColumnNames = IsModelFolder ? translatedColumnNames
                    .Where(x => ColumnVisibilityHelper.IsVisibleForUser(x) && ModelFolderColumnsVisibilityHelper.IsVisible(x)) : translatedColumnNames
                    .Where(ColumnVisibilityHelper.IsVisibleForUser);

                // needed for grouping updates
                UserPreferencesService.SetVisibleColumns(GetColumnsSettingsId(), ColumnsSettingsKey, visibleColumnNames);
            }
        }

        /// <summary>
        /// Handles a click on a row. Nothing is sent while a notification is already queued, while
        /// loading, or for a null or teaser row. A click on the already selected revision is
        /// re-sent only while a sort or page load is busy.
        /// </summary>
        protected override void DoProcessSelectionChanged(GridCommandParameterBase parameter)
        {
            // Already renewing selection
            if(isUpdateScheduled)
                return;

            var clickedComponent = parameter?.HitItem as ComponentItemViewModel;

            // Ignore null components and last items
            if (clickedComponent == null || clickedComponent.IsLastRow) return;

            // Simple change selection
            var needNotifySelectionChanged = sortingMonitor.IsBusy ||
                                             scrollMonitor.IsBusy ||
                                             !string.Equals(SelectedComponent?.GUID, clickedComponent.GUID, StringComparison.OrdinalIgnoreCase);
            if (!IsLoading && needNotifySelectionChanged)
            {
                SendNotificationFolderLoaded(clickedComponent);
            }
        }

        /// <summary>
        /// A name is a physical parameter when the current result lists it with a recognized
        /// parameter type. isText is true only for the one text type GUID, compared ignoring case;
        /// a parameter missing from the result is neither.
        /// </summary>
        private bool IsPhysicalParameter(string name, out bool isText)
        {
            var boundParams = lastResult.AllParameters;
            string parameterType = null;
            var isDefined = boundParams != null && boundParams.TryGetValue(name, out parameterType) && Helpers.IsParameterType(parameterType);

            isText = isDefined && string.Equals(parameterType, "4884412E-AAD1-4E69-922A-23C1C75250B1", StringComparison.OrdinalIgnoreCase);
            return isDefined;
        }

        #region Sorting

        /// <summary>
        /// Returns sorted columns in grid order. The query is lazy, so it reflects Columns when
        /// enumerated.
        /// </summary>
        private IEnumerable<FolderItemsSortInfo> GetSortInfo()
        {
            var result = Columns.Where(c => c.SortOrder != GridColumnSortOrder.NoSort).Select(c => new FolderItemsSortInfo(c.FieldName, c.SortOrder));

            return result;
        }

        /// <summary>
        /// ToArray takes the list before sort orders are changed inside the loop.
        /// </summary>
        private void ClearSorting()
        {
            foreach (var column in Columns.Where(c => c.SortOrder != GridColumnSortOrder.NoSort && c.GroupIndex == -1).ToArray())
            {
                column.SortOrder = GridColumnSortOrder.NoSort;
            }
        }

        #endregion

        #region Misc

        /// <summary>
        /// With a search filter, columns are saved per filter; otherwise per folder GUID.
        /// </summary>
        private string GetColumnsSettingsId()
        {
            return !string.IsNullOrWhiteSpace(lastResult.SearchFilterGUID) ? lastResult.SearchFilterGUID : Folder?.GetGUID();
        }

        /// <summary>
        /// A teaser row compares as greater in ascending order and as smaller in descending order.
        /// Two component rows are compared locally only for locally sortable fields when both rows
        /// carry the parameter; returning false leaves the comparison to the grid, and
        /// compareResult then keeps -2.
        /// </summary>
        bool ICustomSortHandler.Handled(object item1, object item2, string fieldName, bool ascendingOrder, out int compareResult)
        {
            compareResult = -2;

            if (item1 is LastRowViewModel)
            {
                compareResult = ascendingOrder ? 1 : -1;
            }
            else if (item2 is LastRowViewModel)
            {
                compareResult = ascendingOrder ? -1 : 1;
            }
            else
            {
                if (!CanSortOnClientSide(fieldName) || item1 == null || item2 == null)
                    return false;

                // Both items are assumed to be component rows once the teaser cases are handled.
                var cv1 = (ComponentItemViewModel) item1;
                var cv2 = (ComponentItemViewModel) item2;

                // Row parameters are stored under search parameter names, so "State" is looked up
                // as "LifeCycle".
                var parameterName = GetParamNameByFieldName(fieldName);

                cv1.AllParameters.TryGetValue(parameterName, out var componentParameter1);
                cv2.AllParameters.TryGetValue(parameterName, out var componentParameter2);

                if (componentParameter1 == null || componentParameter2 == null)
                {
                    return false;
                }

                compareResult = CompareParameters(componentParameter1, componentParameter2);
            }

            return true;
        }

        /// <summary>
        /// Real values are compared numerically when both are valid, so 2.5 sorts before 10.
        /// Otherwise the text values go to the alphanumeric comparator.
        /// </summary>
        private int CompareParameters(SearchParameterInfo parameterInfo1, SearchParameterInfo parameterInfo2)
        {
            if (parameterInfo1.IsRealValid && parameterInfo2.IsRealValid)
            {
                return parameterInfo1.RealValue.CompareTo(parameterInfo2.RealValue);
            }

            return comparator.Compare(parameterInfo1.Value, parameterInfo2.Value);
        }

        #endregion


        /// <summary>
        /// Answers only get requests. While loading, it declines parameters known to neither the
        /// displayed row nor the current result, so cells are not filled from stale data.
        /// </summary>
        bool ICustomUnboundColumnDataHandler.Handled(object model, string fieldName, int rowIndex, bool isGetData, ref object value)
        {
            if (!isGetData) return false;

            var displayedComponent = model as ComponentItemViewModel;
            var isParameterAlreadyReady = displayedComponent != null && !displayedComponent.IsLastRow &&
                                          displayedComponent.AllParameters != null && displayedComponent.AllParameters.ContainsKey(fieldName);
            isParameterAlreadyReady = isParameterAlreadyReady || (lastResult.AllParameters != null && lastResult.AllParameters.ContainsKey(fieldName));

            if (isLoading && !isParameterAlreadyReady)
                return false;

            // Search request filter can be changed (when parameter is moved from one group under another etc) but the grid will still have the previous parameters
            if (rowIndex >= 0 && rowIndex < Items.Count)
            {
                // The row at rowIndex is preferred over the model passed in; only when that row is
                // out of range or the teaser does the model itself answer.
                if (Items[rowIndex] is ComponentItemViewModel tempComponent && !tempComponent.IsLastRow)
                {
                    return TryGetComponentParameterValue(tempComponent, fieldName, out value);
                }
            }

            var result = TryGetComponentParameterValue(displayedComponent, fieldName, out value);
            Logger.DebugIf(DeepDiagnosticsOn && !result, "FlexibleBrowseItems: Unable to get '" + fieldName + "' value.");

            return result;
        }

        /// <summary>
        /// value is an empty string when nothing is found. Real-typed columns get RealValue; all
        /// others get the text Value. The type is computed from parameterInfo.Name, not from the
        /// lookup key.
        /// </summary>
        private bool TryGetComponentParameterValue(ComponentItemViewModel component, string parameter, out object value)
        {
            value = string.Empty;

            if (component == null)
            {
                return false;
            }

            var result = component.AllParameters.TryGetValue(parameter, out SearchParameterInfo parameterInfo);

            if (result && CalculateUnboundColumnType(parameterInfo.Name) == GridColumnType.BoundTextValueReal)
            {
                value = parameterInfo.RealValue;
            }
            else if (result)
            {
                value = parameterInfo.Value;
            }

            return result;
        }

        /// <summary>
        /// Declines while loading, for rows out of range and for the teaser. It also declines for
        /// parameters unknown to both the row and a non-null current result. If the current result
        /// has no parameter map, only the row decides. Any exception is swallowed and reported as
        /// not handled.
        /// </summary>
        bool ICustomColumnDisplayTextProvider.TryGetDisplayText(object model, string fieldName, int rowIndex, object value, ref string displayText)
        {
            try
            {
                // Perform additional list/page/folder refresh check 
                // The parameter is not part of view
                if (isLoading || rowIndex < 0 || rowIndex >= Items.Count)
                {
                    return false;
                }

                // The model is preferred; the row at rowIndex is used only when no model is
                // passed.
                var displayedComponent = (model ?? Items[rowIndex]) as ComponentItemViewModel;
                if (displayedComponent == null || displayedComponent.IsLastRow)
                {
                    return false;
                }

                //not all new parameters are part of the current request, so let's try to use standard get/set value methods
                if (!displayedComponent.AllParameters.ContainsKey(fieldName) && lastResult.AllParameters?.ContainsKey(fieldName) == false)
                {                    
                        return false;                    
                }

                if (!TryGetComponentParameterDisplayText(displayedComponent, fieldName, ref displayText))
                {
                    Logger.DebugIf(DeepDiagnosticsOn, "FlexibleBrowseItems: Unable to get '" + fieldName + "' display text.");
                    return false;
                }

                return true;
            }
            catch (Exception exc)
            {
                Logger.DebugIf(DeepDiagnosticsOn, $"FlexibleBrowseItems: Unable to get '{fieldName}' display text. Error: {exc}");
                return false;
            }
        }

        /// <summary>
        /// text is changed only when the parameter exists and is not null.
        /// </summary>
        private bool TryGetComponentParameterDisplayText(ComponentItemViewModel component, string parameter, ref string text)
        {
            SearchParameterInfo parameterInfo = null;
            var result = component?.AllParameters.TryGetValue(parameter, out parameterInfo) ?? false;

            if (result && parameterInfo != null)
            {
                text = parameterInfo.Value;
            }

            return result;
        }
        
        /// <summary>
        /// Handles only double edit values of real-typed columns. The parameter type comes from the
        /// current result and is null when unknown, which is allowed only when not loading. The
        /// converter writes the text; on failure the display value stays as it was.
        /// </summary>
        bool IDecimalColumnFilterDataHandler.IsHandled(string fieldName, ref object displayValue, ref object editValue)
        {
            if (!(editValue is double) || CalculateUnboundColumnType(fieldName) != GridColumnType.BoundTextValueReal)
                return false;

            //layout might have not totally loaded, we have "lazy loading" in this module => some parameters might not be added to grid yet
            string type = null;
            var isParameterAlreadyReady = lastResult.AllParameters?.TryGetValue(fieldName, out type) ?? false;
            if (isLoading && !isParameterAlreadyReady)
                return false;

            var text = displayValue as string ?? string.Empty;

            if (parameterValueConverter?.TryParseRealValue((double) editValue, type, ref text) == true)
            {
                displayValue = text ?? string.Empty;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Clears every cached search and re-runs SetState on the current vault, folder and
        /// context; SetState returns without loading if any of them is null.
        /// </summary>
        public async override void Refresh()
        {
            if(searchService != null)
                searchService.ClearAllCache();

            await SetState(Vault, Folder, Context);
        }
    }
}
