/*
 * Loads a vault folder's items and their revisions into one flat grid collection, page by page,
 * and keeps that collection in step with vault notifications. SetState increments a request
 * counter and stamps it into the async context, clears Items, then asks for the folder's item
 * count. The count callback stores the total and starts a page request. The page callback hands
 * the result to a DxpItemsEnumerator, which adds rows in growing ranges on the UI dispatcher and
 * then selects and focuses a row. Any callback whose context number no longer matches the counter
 * is dropped, and single-item refreshes and deletions edit Items in place.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Collections.Specialized;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Diagnostics;
using System.Windows.Input;
using System.Windows.Threading;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.ColumnSettings;
using DXP;
using VaultExplorer.Common;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Interfaces.Services;
using VaultExplorer.Common.Java;
using VaultExplorer.Common.Licensing;
using VaultExplorer.Common.Utils;
using VaultExplorer.Common.Wpf;
using VaultExplorer.Common.Wpf.Classes;
using VaultExplorer.Common.Wpf.Classes.Grid;
using VaultExplorer.Common.Wpf.Commands;
using VaultExplorer.Common.Wpf.ViewModels;
using VaultExplorer.Common.Wpf.ViewModels.Columns;
using VaultExplorer.Common.Wpf.ViewModels.Enums;
using VaultExplorer.Common.Wpf.Interfaces;
using VaultExplorer.Common.Services;
using VaultExplorer.Common.Utils.Enums;
using VaultExplorer.Common.Entities.SDK;
using VaultExplorer.Common.Managers;
using Plugins.FolderAspects.FolderBrowseItems.Wpf.Classes;
using PluginResources = Plugins.FolderAspects.FolderBrowseItems.Wpf.Properties.Resources;

namespace Plugins.FolderAspects.FolderBrowseItems.Wpf.Views
{
    public sealed class FolderBrowseItemsViewModel : FolderAspectViewModelBase, ICustomSortHandler, IResetable
    {
        /// <summary>
        /// Compile-time switch for the verbose DebugIf traces in the enumerator and page loading;
        /// with false those traces are not logged.
        /// </summary>
        private const bool DeepDiagnosticsOn = false;
        #region Internals

        /// <summary>
        /// Called once per native item that passes the filter and has at least one revision. A
        /// false return ends only the current range, because EnumerateNextRange recomputes
        /// CanContinue from the remaining item count afterwards.
        /// </summary>
        private delegate bool NativeItemDataProcessor(IULB_Item nativeItem,
                                                      IList<KeyValuePair<string, IULB_ItemRevision>> nativeItemRevisions,
                                                      ILookup<string, IULB_LifeCycleStateChange> nativeStates,
                                                      Func<string, IULB_LifeCycleState> stateProvider,
                                                      bool isItemVisible);

        /// <summary>
        /// Walks one native items result in ranges. Each range runs inside a change-suppression
        /// block on the model's Items, and the next range is queued on the UI dispatcher at idle
        /// priority so input and rendering run between ranges. Each call ends by either queuing the
        /// next call or invoking Completed.
        /// </summary>
        private sealed class DxpItemsEnumerator
        {
            private readonly FolderBrowseItemsViewModel model;
            /// <summary>
            /// Upper bound on how many native items one range may process; GetItemsResultEnumerator
            /// passes 1000.
            /// </summary>
            private readonly int maxRangeSize;

            public DxpItemsEnumerator(FolderBrowseItemsViewModel model, int maxRangeSize)
            {
                this.model = model;
                this.maxRangeSize = maxRangeSize;
            }

            /// <summary>
            /// Position of the next native item to read. It advances past skipped, filtered, failed
            /// and processed items alike, so a range never revisits an entry.
            /// </summary>
            public int Index { get; private set; }

            /// <summary>
            /// Setting this to false before the first call makes EnumerateNextRange invoke
            /// Completed at once without reading Items, which GetItemsResultEnumerator relies on
            /// for outdated results.
            /// </summary>
            public bool CanContinue { get; set; } = true;

            public IEDM_AsyncContext AsyncContext { get; set; }

            public IInterfaceList Items { get; set; }

            public ILookup<string, IULB_ItemRevision> RevisionsLookup { get; set; }

            public ILookup<string, IULB_LifeCycleStateChange> LifeCycleStatesLookup { get; set; }

            public Func<string, IULB_LifeCycleState> LifeCycleStateProvider { get; set; }

            public NativeItemDataProcessor ItemProcessor { get; set; } 

            public Action<DxpItemsEnumerator> Completed { get; set; }

            /// <summary>
            /// When null, every IULB_Item entry is accepted.
            /// </summary>
            public Func<IULB_Item, bool> Filter { get; set; }

            public override string ToString()
            {
                return $"ItemsEnumeratorState(CanContinue:{CanContinue}, Index:{Index})";
            }

            public void EnumerateNextRange()
            {
                // Checked again on every call because a queued range can run after a newer
                // SetState has replaced the request number.
                CanContinue = CanContinue && !model.IsRequestOutdated(AsyncContext);
                Logger.DebugIf(DeepDiagnosticsOn, $"Enumerate({this}) Starting ...");
                if (!CanContinue)
                {
                    Completed?.Invoke(this);
                    return;
                }

                // Range size grows with progress and is capped. Example with maxRangeSize 1000:
                // Index 0 gives 150, Index 150 gives 150, Index 300 gives 300, Index 600 gives
                // 600, Index 1200 gives 1000.
                int rangeSize = Math.Min(maxRangeSize, Math.Max(Index, 150));
                // Clamps the range end to the result size, so the last range may be shorter.
                int maxIndex = Math.Min(Index + rangeSize, Items.GetCount());
      
                // Suppresses per-row change events so the grid refreshes once per range instead of
                // once per added row.
                using (model.Items.DeclareSuppressChangeEventsBlock())
                {
                    while (CanContinue && Index < maxIndex)
                    {
                        // Entries that are not IULB_Item or that the filter rejects are skipped
                        // but still counted by Index.
                        if (Items.Get(Index) is IULB_Item dxpItem && (Filter == null || Filter(dxpItem)))
                        {
                            try
                            {
                                // Items without any revision in the lookup are skipped.
                                var dxpItemRevisions = BaseItemWrapper.GetRevisionsForItem(dxpItem.GetGUID(), RevisionsLookup);
                                if (dxpItemRevisions.Any())
                                {
                                    // Visibility is taken from the last revision in the list. When
                                    // the show options include hidden items, every item is treated
                                    // as visible.
                                    bool isItemHidden = !model.lastShowOptions.HiddenItems && !dxpItemRevisions.Last().Value.GetIsVisible();
                                    CanContinue = ItemProcessor(dxpItem, dxpItemRevisions, LifeCycleStatesLookup, LifeCycleStateProvider, !isItemHidden);
                                }
                            }
                            catch (Exception exception)
                            {
                                // A failure on one item is logged and the loop moves on to the
                                // next index, so one bad item does not stop the load.
                                Logger.Debug(exception);
                            }
                        }
                        
                        Index += 1;
                    }
                }
                
                // Raised here because change events were suppressed inside the block.
                model.OnPropertyChanged(nameof(ItemListExist));
                
                // Recomputed from the remaining count, which overrides a false returned by
                // ItemProcessor.
                CanContinue = Index < Items.GetCount();
                if (CanContinue && !model.IsRequestOutdated(AsyncContext))
                {
                    // ApplicationIdle priority delays the next range until the dispatcher has no
                    // higher-priority work queued.
                    model.uiDispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(EnumerateNextRange));
                    Logger.DebugIf(DeepDiagnosticsOn, $"Enumerate({this}) scheduled next iteration!");
                }
                else 
                {
                    // Runs when all items are consumed or the request has become outdated.
                    Completed?.Invoke(this);
                    Logger.DebugIf(DeepDiagnosticsOn, $"Enumerate({this}) finished!");
                }
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Every known column, hidden ones included; Columns holds only the visible subset in
        /// display order.
        /// </summary>
        private readonly List<ColumnViewModel> allColumns = new List<ColumnViewModel>();
        /// <summary>
        /// Field names of the default columns, passed to the preference service when the
        /// visible-column list is read.
        /// </summary>
        private readonly List<string> defaultColumnNames = new List<string>();
        /// <summary>
        /// Captured at construction, so the view model must be created on the UI thread that later
        /// runs the queued enumerator ranges.
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher uiDispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;

        /// <summary>
        /// Started in SetState and stopped and reported when a page result arrives.
        /// </summary>
        private Stopwatch selectFolderMetrics = null;
        /// <summary>
        /// While busy, selection notifications are sent even when the selected revision GUID has
        /// not changed.
        /// </summary>
        private readonly BusyMonitor forceSelectedNotificationMonitor = new BusyMonitor();
        /// <summary>
        /// Show options read in InitializePageParams; the enumerator reads HiddenItems from it.
        /// </summary>
        private FolderItemsShowInfo lastShowOptions = null;
        /// <summary>
        /// Page number and size sent with each page request; DoLoadElements increments the number.
        /// </summary>
        private FolderItemsShowPageInfo showPageInfo;
        private BaseItemWrapper focusedItem;
        private BaseItemWrapper seletedItem;
        private BaseItemWrapper savedSeleсtedItem;
        private bool isLoading;
        /// <summary>
        /// Total from the count request, -1 until that result arrives. It is decremented for every
        /// hidden, excluded or deleted row, so DoLoadElements compares loaded item rows against
        /// what can still arrive.
        /// </summary>
        private int folderItemsAllCount = 0;
        /// <summary>
        /// Incremented for each SetState and stamped into the context; only results carrying the
        /// current value are processed.
        /// </summary>
        private int lastRequestNumber = 0;

        /// <summary>
        /// Enumerator of the latest folder page; ProcessDeleteRevision reuses its life-cycle
        /// lookups.
        /// </summary>
        private DxpItemsEnumerator enumerator;
        
        const string GetItemsPerPageForFolderName = "GetItemsPerPageForFolder";
        const string GetFolderItemsCountName = "GetFolderItemsCount";
        /// <summary>
        /// Server ordering field for page requests, the first default column, the fallback sort
        /// column and the field the custom sort handler takes over.
        /// </summary>
        private const string OrderByFieldName = "HRID";
        /// <summary>
        /// Preference key under which the visible column list is stored per vault.
        /// </summary>
        private const string KeyColumnsSettings = "FolderBrowseItems.GridView.VisibleColumns";
        const string RequestNumberParameter = "__PRIVATE__GetFolderItemsRequestNumber";
        const string RequestItemActionParameter = "__PRIVATE__VaultActionNotification";

        #endregion
        
        #region Properties

        #region AspectViewModelBase

        /// <summary>
        /// The setter raises change events for the dependent properties because each of them is
        /// computed from isLoading.
        /// </summary>
        public bool IsLoading
        {
            get => this.isLoading;
            set
            {
                this.isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
                OnPropertyChanged(nameof(AllowAddItems));
                OnPropertyChanged(nameof(MessagePanelDisplayText));
                OnPropertyChanged(nameof(ItemListExist));
            }
        }

        public ObservableItemsCollection<BaseItemWrapper> Items { get; }

        public ObservableCollection<BaseItemWrapper> SelectedItemsList { get; }

        public ObservableCollectionEx<ColumnViewModel> Columns { get; }

        /// <summary>
        /// True only when not loading, because it compares against the text MessagePanelDisplayText
        /// returns in that state.
        /// </summary>
        public bool AllowAddItems => this.MessagePanelDisplayText == PluginResources.LabelValue_NoItemsToDisplay;

        public string MessagePanelDisplayText
        {
            get
            {
                if (!this.isLoading)
                    return PluginResources.LabelValue_NoItemsToDisplay;
                
                return PluginResources.LabelValue_RetrievingItems;
            }
        }

        #endregion

        #region FolderAspectViewModelBase

        private bool isTemplatesSettingsPromotionVisible;

        public bool IsTemplatesSettingsPromotionVisible
        {
            get => isTemplatesSettingsPromotionVisible;
            set => Set(ref this.isTemplatesSettingsPromotionVisible, value);
        }        
        
        private bool isWorkspaceComponentsPromotionVisible;

        public bool WorkspaceComponentsPromotionVisible
        {
            get => this.isWorkspaceComponentsPromotionVisible;
            set => Set(ref this.isWorkspaceComponentsPromotionVisible, value);
        }

        /// <summary>
        /// Counts both item rows and revision rows.
        /// </summary>
        public bool ItemListExist => Items.Count > 0;

        #region Selection

        /// <summary>
        /// A notification is sent when Set reports a change or when it is forced. It is forced if
        /// the monitor is busy, either the old or the new value is null, or the two revision GUIDs
        /// differ case-insensitively. Example: selecting null while already null makes Set return
        /// false, but the notification is still sent.
        /// </summary>
        public BaseItemWrapper SelectedItem
        {
            get => this.seletedItem;
            set
            {
                var forceSelectedItemNotification =
                    forceSelectedNotificationMonitor.IsBusy
                    || this.seletedItem == null
                    || value == null
                    || !string.Equals(
                        this.seletedItem.GetRevision()?.GetGUID(), 
                        value.GetRevision()?.GetGUID(), 
                        StringComparison.OrdinalIgnoreCase);

                if (Set(ref this.seletedItem, value)
                    || forceSelectedItemNotification)
                {
                    SendNotificationFolderSelected(value?.GetItem(), value?.GetRevision());
                }
            }
        }

        /// <summary>
        /// Any change to the multi-selection re-sends the notification for the current
        /// SelectedItem, so listeners reading GetNativeItems see the updated list.
        /// </summary>
        private void OnSelectedItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            SendNotificationFolderSelected(this.SelectedItem?.GetItem(), this.SelectedItem?.GetRevision());
        }

        public BaseItemWrapper FocusedItem
        {
            get => this.focusedItem;
            set => Set(ref this.focusedItem, value);
        }
        #endregion

        /// <summary>
        /// Built from the multi-selection list, not from SelectedItem.
        /// </summary>
        public override InterfaceListDxp GetNativeItems()
        {
            return SelectedItemsList.CreateInterfaceListDxp((item) => item.GetItem());
        }
        
        public override InterfaceListDxp GetNativeRevisions()
        {
            return SelectedItemsList.CreateInterfaceListDxp((item) => item.GetRevision());
        }
        
        public override IULB_Item GetSelectedNativeItem()
        {
            return SelectedItem?.GetItem();
        }
        
        public override IULB_ItemRevision GetSelectedNativeRevision()
        {
            return SelectedItem?.GetRevision();
        }

        #endregion

        #region Commands
        
        public ICommand DropCommand { get; private set; }
        public ICommand ContextMenuCommand { get; private set; }
        public ICommand LoadElementCommand { get; private set; }
        public ICommand CloneItemRevisionCommand { get; private set; }
        public ICommand CreateNewBinaryItemCommand { get; }
        public ICommand OpenTemplateSettingsCommand { get; }
        public ICommand AddNewItemPopupCommand { get; }

        #endregion

		#region MEF_imports

        /// <summary>
        /// Filled in by MEF composition after construction, so it is read only when a command runs,
        /// never in the constructor.
        /// </summary>
        [Import] private IUiService uiService;

        #endregion
        #endregion
        #region ctor
        
        /// <summary>
        /// Creates the collections and commands, seeds all three column lists from
        /// GetDefaultColumns in yield order, and subscribes to multi-selection changes.
        /// </summary>
        public FolderBrowseItemsViewModel()
        {
            this.Items = new ObservableItemsCollection<BaseItemWrapper>();
            this.SelectedItemsList = new ObservableCollection<BaseItemWrapper>();
            this.Columns = new ObservableCollectionEx<ColumnViewModel>();
            
            DropCommand = new AsyncCommand<TreeListViewDragCommandParameter>(DoDropExternalData, CanDropExternalData, false, false);
            ContextMenuCommand = new GridEventCommand(DoContextMenu);
            this.AddNewItemPopupCommand = new RelayCommand<object>(DoAddNewItem);
            LoadElementCommand = new RelayCommand<object>(DoLoadElements);
            CloneItemRevisionCommand = new RelayCommand<object>(DoCloneItemRevision);
            // Enabled only when the empty-list message is showing and the drag carries files the
            // folder accepts.
            CreateNewBinaryItemCommand = new AsyncCommand<DragCommandParameterBase>(DoCreateNewBinaryItem, 
                                                                                    (args) => this.AllowAddItems && CanDropExternalData(args),
                                                                                    false,
                                                                                    false);
            this.OpenTemplateSettingsCommand = new SimpleCommand(DoOpenTemplateSettings);
            
			// Enumerating here fixes the default column set once; the State column test reads
			// Vault at this moment.
			foreach (ColumnViewModel column in GetDefaultColumns())
			{
				this.defaultColumnNames.Add(column.FieldName);
				this.allColumns.Add(column);
				this.Columns.Add(column);
			}
            
            this.SelectedItemsList.CollectionChanged += OnSelectedItemCollectionChanged;
        }
        
		/// <summary>
		/// Columns are produced lazily in display order. VisibleIndex 4 is skipped when the State
		/// column is not produced, and every column uses custom sort mode so ICustomSortHandler is
		/// consulted.
		/// </summary>
		private IEnumerable<ColumnViewModel> GetDefaultColumns()
		{
			ColumnViewModel revisionId = new ColumnViewModel
			{
				VisibleIndex = 0,
				FieldName = OrderByFieldName,
				Header = PluginResources.GridColumn_RevisionId,
				SortMode = GridColumnSortMode.Custom
			};
			yield return revisionId;

			ColumnViewModel revision = new ColumnViewModel
			{
				VisibleIndex = 1,
				FieldName = "RevisionID",
				Header = PluginResources.GridColumn_Revision,
				SortMode = GridColumnSortMode.Custom
			};
			yield return revision;
            
			ColumnViewModel comment = new ColumnViewModel
			{
				VisibleIndex = 2,
				FieldName = "Comment",
				Header = PluginResources.GridColumn_Comment,
				SortMode = GridColumnSortMode.Custom
			};
			yield return comment;
            
			ColumnViewModel description = new SingleLineTextColumnViewModel
			{
				VisibleIndex = 3,
				FieldName = "Description",
				Header = PluginResources.GridColumn_Description,
				SortMode = GridColumnSortMode.Custom
			};
			yield return description;

			if (EDMS.MelnotroAfsLifecycleIsAllowed(this.Vault))
			{
				ColumnViewModel state = new CustomCellTemplateColumnViewModel
				{
					VisibleIndex = 4,
					FieldName = "State",
					Header = PluginResources.GridColumn_State,
					CellTemplateName = "OptimizedStateWithSquareCellTemplate",
					SortMode = GridColumnSortMode.Custom
				};
				yield return state;
			}

			ColumnViewModel note = new ColumnViewModel
			{
				VisibleIndex = 5,
				FieldName = "Note",
				Header = PluginResources.GridColumn_Note,
				SortMode = GridColumnSortMode.Custom
			};
			yield return note;
		}

        /// <summary>
        /// Exact, case-sensitive comparison of the folder type GUID against a fixed set; any other
        /// value hides the promotion.
        /// </summary>
        private void SetIsTemplatesSettingsPromotionVisible(string folderTypeGUID)
        {
            this.IsTemplatesSettingsPromotionVisible = 

                folderTypeGUID == "F4AAB530-FDFE-4327-B7CD-2D8532F81E8D"
                || folderTypeGUID == "AF814A4D-BFB7-4C2E-ABD5-479EF0A03DDC"
                || folderTypeGUID == "F1BC5252-E4AD-481A-81D8-18F3169E9C4A"
                || folderTypeGUID == "FE0B1914-B24C-48AD-B1E4-959F05D93254"
                || folderTypeGUID == "53BD8448-E207-438A-9662-5EEB050EBDA9"
                ;
        }
        #endregion

        #region event handlers

        /// <summary>
        /// Shown only when the grid has no rows, a folder is set, the folder allows creation and
        /// its type supports adding items.
        /// </summary>
        private void SetWorkspaceComponentsPromotionVisible()
        {
            this.WorkspaceComponentsPromotionVisible = 
                !ItemListExist 
                && this.Folder != null
                && this.Folder.GetCanCreate() 
                && ContentTypeHelper.IsAddItemSupported(this.Vault, this.Folder.GetFolderTypeGUID());
        }
        
        /// <summary>
        /// A header click opens the column chooser and a row click opens the export popup. Nothing
        /// happens without a screen position or for other parameter types.
        /// </summary>
        private void DoContextMenu(GridCommandParameterBase parameter)
        {
            var args = parameter as GridViewCommandParameter;

            if (args != null)
            {
				if (args.ScreenPosition.HasValue)
				{
                    if (args.InColumnHeader)
                    {
                        this.ShowSelectColumnsPopup(args.ScreenPosition.Value);
                    }
                    else
                    {
                        this.ShowExportDataPopup(args.ScreenPosition.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the selection notification for the hit row without changing SelectedItem. It is
        /// skipped when the hit row has the same revision GUID as the current selection, unless the
        /// monitor is busy.
        /// </summary>
        protected override void DoProcessSelectionChanged(GridCommandParameterBase parameter)
        {
            var changedItem = parameter?.HitItem as BaseItemWrapper;
            if (changedItem == null)
                return;
   
            if (forceSelectedNotificationMonitor.IsBusy ||
                !string.Equals(
                    this.seletedItem?.GetRevision()?.GetGUID(),
                    changedItem.GetRevision()?.GetGUID(),
                    StringComparison.OrdinalIgnoreCase))
            {
                SendNotificationFolderSelected(changedItem?.GetItem(), changedItem?.GetRevision());
            }
        }
        #endregion

        #region Aspect Implementation

        /// <summary>
        /// Returns early if any argument is null. Otherwise it resets paging, columns and rows for
        /// the new state and starts the count request; rows arrive later through callbacks.
        /// </summary>
        public override async Task SetState(IEDMS_Vault vault, IULB_Folder folder, IEDM_AsyncContext context)
        {
            if (vault == null || folder == null || context == null)
                return;

            this.selectFolderMetrics = Stopwatch.StartNew();
            Helpers.PrintContext(context, " -- NewFolderBrowse.WPF ", true);

            // Keeps the current selection only when the same folder is set again.
            if (this.Folder != null && this.Folder.GetGUID() == folder.GetGUID())
            {
                this.savedSeleсtedItem = this.seletedItem;
            }
            else
            {
                this.savedSeleсtedItem = null;
            }

            // Compared before base.SetState replaces Vault, so a vault switch forces the columns
            // to be rebuilt.
            bool vaultChanged = this.Vault != vault;
            await base.SetState(vault, folder, context);

            // Incremented before any request is sent, so every callback still in flight for the
            // previous state is treated as outdated.
            int requestNumber = Interlocked.Increment(ref this.lastRequestNumber);
            context.SetParameter(RequestNumberParameter, requestNumber.ToString());
            // Unknown until the count result arrives; DoLoadElements cannot page while it stays
            // -1.
            this.folderItemsAllCount = -1;

            InitializePageParams();
            SetColumnsVisibility(vaultChanged);

            // Cleared under suppression so the grid sees a single reset.
            using (Items.DeclareSuppressChangeEventsBlock())
            {
                Items.Clear();
            }

            // Only the count is requested here; the first page is requested from its callback.
            GetFolderItemsCount(vault, folder, context);
            SetIsTemplatesSettingsPromotionVisible(folder.GetFolderTypeGUID());
        }

        /// <summary>
        /// A create notification reloads the whole folder unless filtered navigation is active. Any
        /// other action refreshes only the item named by the ItemGUID parameter.
        /// </summary>
        public override async Task Reload(object argNotification)
        {
            var notification = argNotification as IVEN_Revision_VaultAction;
            if (notification == null)
                return;

            if (notification.GetAction() == TVaultActionNotification.eVaultActionNotification_Create
                && !IsNavigationOptionFilteredSet(this.Context))
            {
                await SetState(this.Vault, this.Folder, this.Context);
                return;
            }

            string parameters = notification.GetParameters();
            if (!string.IsNullOrEmpty(parameters))
            {
                string itemGuid = ParseParametersHelper.GetFirstValue(parameters, "ItemGUID", StringComparison.Ordinal, "|", "=");
                RefreshItem(itemGuid);
            }
        }

        /// <summary>
        /// The ItemGUID parameter takes precedence; without it the whole parameter string is split
        /// on commas, so "g1,g2,,g3" yields three GUIDs.
        /// </summary>
        public override void ProcessDeleteItems(object argNotification)
        {
            string parameters = (argNotification as IVEN_Revision_VaultAction)?.GetParameters();
            if (string.IsNullOrWhiteSpace(parameters))
                return;

            string itemGuid = ParseParametersHelper.GetFirstValue(parameters, "ItemGUID", StringComparison.Ordinal, "|", "=");
            if (!string.IsNullOrWhiteSpace(itemGuid))
                parameters = itemGuid;

            string[] itemGuids = parameters.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (itemGuids.Length == 0)
                return;

            string selectedGUID = SelectedItem?.GUID;
            bool isSelectionNeeded = false;

            foreach (string guidToDelete in itemGuids)
            {
                // The predicate always allows removal; it is used only to record whether the
                // selected row was removed.
                DeleteItem(guidToDelete, (guid) =>
                {
                    if (string.Equals(guid, selectedGUID, StringComparison.OrdinalIgnoreCase))
                        isSelectionNeeded = true;

                    return true;
                });
            }

            // The removed GUID no longer matches any row, so SelectItem falls back to the first
            // row, or null when none remain.
            if (isSelectionNeeded)
                SelectItem(selectedGUID);
        }

        /// <summary>
        /// Reloads the same vault, folder and context, which also increments the request number. As
        /// async void, its exceptions cannot be awaited by callers.
        /// </summary>
        public override async void Refresh()
        {
            await this.SetState(this.Vault, this.Folder, this.Context);
        }
        
        /// <summary>
        /// Calls base.SetState directly, so the request counter, rows and paging are left as they
        /// are.
        /// </summary>
        public async void Reset()
        {
            await base.SetState(null, null, null);
        }
        
        private void DoAddNewItem(object sender)
        {
            // Without a sender the popup opens at the default point (0,0).
            Point screenPos = default(Point);

            if (sender != null)
            {
                screenPos = this.uiService.GetScreenPosition(sender);
            }

            this.ShowAddNewItemPopup(screenPos);
        }
        
        /// <summary>
        /// The dialog edits clones, so live columns change only when the dialog confirms. The busy
        /// block marks the whole update as a columns change.
        /// </summary>
        protected override void SelectColumnsImpl()
		{
			IEnumerable<ColumnVisibilityViewModel> columns = this.allColumns.
                Select(column => column.CloneVisibilityModel()).
                OrderBy(c => c).
                ToList();
                
			using (this.ColumnsUpdateMonitor.DeclareBusyBlock())
			{
				if (this.ColumnsConfigurationService.ConfigureSelectedColumns(columns, this.Vault))
				{		
					PersistChangedColumnsImpl(columns.Where(x => x.Visible).OrderBy(x => x));
					SetColumnsVisibility(true);
				}
			}
        }
        
        /// <summary>
        /// An empty list saves the columns currently visible in allColumns. Otherwise columns
        /// missing from the list are hidden and removed from Columns, and the given order is saved.
        /// </summary>
        protected override void PersistChangedColumnsImpl(IEnumerable<ColumnVisibilityViewModel> orderedColumns)
        {
            if (!orderedColumns.Any())
            {
                List<string> selectedColumns = this.allColumns.
                    Select(column => column.CloneVisibilityModel()).
                    OrderBy(c => c).
                    Where(x => x.Visible).
                    OrderBy(x => x).
                    Select(ci => ci.FieldName).
                    ToList();

                this.UserPreferencesService.SetVisibleColumns(this.Vault.GetVaultGUID(), KeyColumnsSettings, selectedColumns);

                return;
            }

            foreach (ColumnViewModel column in this.allColumns)
            {
                if (orderedColumns.Any(vc => vc.FieldName == column.FieldName) == false && column.Visible)
                {
                    column.Visible = false;
                    Columns.Remove(column);
                }
             }

            IEnumerable<string> visibleColumns = orderedColumns.Select(ci => ci.FieldName).ToList();

            this.UserPreferencesService.SetVisibleColumns(this.Vault.GetVaultGUID(), KeyColumnsSettings, visibleColumns);
		}

        /// <summary>
        /// Only ItemWrapper rows are counted, since revision rows are extra. Example: total 400
        /// with page size 150 means page 1 is requested once 150 item rows are loaded and loading
        /// has finished.
        /// </summary>
        private void DoLoadElements(object args)
        {
            if (Items.OfType<ItemWrapper>().Count() < this.folderItemsAllCount && !this.IsLoading)
            {
                this.showPageInfo.Number++;
                this.LoadFolderItems(this.Vault, this.Folder, this.Context);
            }
        }

        /// <summary>
        /// Removes the finished request from the pending list and marks the page result processed,
        /// then enumerates it. The completion callback selects and focuses a row and clears the
        /// loading state.
        /// </summary>
        private void OnGetFolderItemsRecieveResult(object sender, AsyncCallbackEventArgs e)
        {
            var itemsResult = e.Result as IULB_ItemsResult;
            if (e.Result is IEDM_AsyncResult)
                this.AsyncResultList.Remove(e.Result as IEDM_AsyncResult);
            
            if (itemsResult == null)
                return;

            // Captured before any rows are added so the previous selection can be restored.
            var lastSelectedItem = SelectedItem?.GUID ?? string.Empty;

            SetResultProcessed(itemsResult, GetItemsPerPageForFolderName);

            Action<object> onComplete = (state) =>
            {
                try
                {
                    var focusRevisionGUID = itemsResult.GetContext().GetParameter("Nav_FocusRevisionGUID", string.Empty);
                    var focusItemGUID = itemsResult.GetContext().GetParameter("Nav_FocusItemGUID", string.Empty);
                    // Priority order: Nav_FocusRevisionGUID, then Nav_FocusItemGUID, then the
                    // previously selected GUID. If no row matches, the first row is used.
                    var focusGUID =
                        !string.IsNullOrWhiteSpace(focusRevisionGUID)
                            ? focusRevisionGUID
                            : (!string.IsNullOrWhiteSpace(focusItemGUID)
                                ? focusItemGUID
                                : lastSelectedItem);

                    var itemForSelect =
                        !string.IsNullOrWhiteSpace(focusGUID)
                            ? this.Items.FirstOrDefault(rev => rev.GUID == focusGUID) ?? this.Items.FirstOrDefault()
                            : this.Items.FirstOrDefault()
                        ;

                    this.SelectedItem = itemForSelect;
                    this.FocusedItem = itemForSelect;
                }
                finally
                {
                    // In finally so a failing selection still ends the loading state.
                    this.IsLoading = false;
                    this.SetWorkspaceComponentsPromotionVisible();
                }
            };

            // GetItemsResultEnumerator throws on a failed or empty result; that error ends loading
            // and is shown to the user.
            try
            {
                this.ProcessFolderItemsResult(e, onComplete);
            }
            catch (Exception exception)
            {
                Logger.Debug(exception);
                this.IsLoading = false;
                this.SetWorkspaceComponentsPromotionVisible();
                EDMS.ShowError(exception.Message);
            }
            
            // Measured when the first range has been processed, because later ranges run
            // asynchronously.
            this.selectFolderMetrics.Stop();
            AnalyticsMonitorService.TrackFeatureValueAnalytic("VE.SelectFolder", this.selectFolderMetrics.ElapsedMilliseconds);
        }


		/// <summary>
		/// Only file-list drags qualify; the helper decides whether the folder and drop effects
		/// accept those files.
		/// </summary>
		private bool CanDropExternalData(DragCommandParameterBase args)
        {
			string[] externalFiles = args.Data.GetData(DataFormats.FileDrop) as string[];
			if (externalFiles == null)
				return false;

		    return ExternalDropHelper.TryGetDragFiles(this.Folder, args.AllowedEffects, externalFiles, out _);
		}

        private async Task DoDropExternalData(TreeListViewDragCommandParameter args)
        {
			// The revision of the row under the cursor is the drop target; it is null over empty
			// space.
			var itemRevision = (args.ViewCommandParameter.HitItem as BaseItemWrapper)?.GetRevision();

			var externalFiles = args.Data.GetData(DataFormats.FileDrop) as string[];

			var result = ExternalDropHelper.TryUploadFreeBinaryExternalFiles(this.Folder, this.Vault, args.AllowedEffects, externalFiles, itemRevision, true);
			if (!result)
			{
				Logger.Debug("Cannot drop binary item content!");
				return;
			}

			await this.Reload();
		}
		
		/// <summary>
		/// Same upload as a drop but with no target revision.
		/// </summary>
		private async Task DoCreateNewBinaryItem(DragCommandParameterBase args)
        {
			var externalFiles = args.Data.GetData(DataFormats.FileDrop) as string[];
			var result = ExternalDropHelper.TryUploadFreeBinaryExternalFiles(this.Folder, this.Vault, args.AllowedEffects, externalFiles, null, true);
			if (!result)
			{
				Logger.Debug("Cannot create new binary item from content!");
				return;
			}

			await this.Reload();
		}

        private void DoOpenTemplateSettings()
        {
            string commandName = "SetupPreferences";
            string param = "Server=WorkspaceManager|PageName=Templates";

            // The parameter string is passed by reference as the launcher requires.
            GlobalVars.Client.GetCommandLauncher().LaunchCommand(commandName, ref param);
        }

        /// <summary>
        /// Skipped without a vault or folder, or when columns already exist unless forced. Each
        /// column's VisibleIndex becomes its position in the saved list, or -1 if absent. Example:
        /// a saved list of Comment then HRID gives Comment 0, HRID 1 and every other column -1.
        /// </summary>
        private void SetColumnsVisibility(bool forceChange = false)
        {
            if (this.Vault == null || this.Folder == null || (!forceChange && this.Columns.Count > 0))
            {
                return;
            }

            using (this.ColumnsUpdateMonitor.DeclareBusyBlock())
            {
                using (Columns.DeclareSuppressChangeEventsBlock())
                {
                    Columns.Clear();

                    var visibleColumns = this.UserPreferencesService.GetVisibleColumns(this.Vault.GetVaultGUID(), KeyColumnsSettings, this.Vault, this.defaultColumnNames);
                    // If preferences return nothing, Columns stays empty after the Clear above.
                    if (visibleColumns != null && visibleColumns.Any())
                    {
                        foreach (ColumnViewModel column in this.allColumns)
                        {
                            column.VisibleIndex = visibleColumns.IndexOf(column.FieldName);
                        }

                        this.allColumns.Sort();

                        foreach (ColumnViewModel column in this.allColumns)
                        {
                            if (column.VisibleIndex != -1)
                                Columns.Add(column);
                        }

                        // When no column is sorted yet, HRID is sorted ascending, or the first
                        // visible column if HRID is hidden.
                        if (!Columns.Any((c) => c.SortOrder != GridColumnSortOrder.NoSort))
                        {
                            (Columns.FirstOrDefault( (c) => c.FieldName == OrderByFieldName ) ?? Columns.First())
                                .SortOrder = GridColumnSortOrder.Asc;
                        }
                        
                        foreach (ColumnViewModel column in Columns)
                        {
                            column.Visible = true;
                        }
                    }
                }
            }
        }
        #endregion
        #region ProcessImports

        /// <summary>
        /// The folder-load processor never ends a range early. Hidden items only reduce
        /// folderItemsAllCount.
        /// </summary>
        private void ProcessFolderItemsResult(AsyncCallbackEventArgs e, Action<object> onComplete)
        {
            this.enumerator = GetItemsResultEnumerator(e);
            this.enumerator.Completed = onComplete;
            this.enumerator.ItemProcessor = (IULB_Item dxpItem, 
                                             IList<KeyValuePair<string, IULB_ItemRevision>> dxpItemRevisions, 
                                             ILookup<string, IULB_LifeCycleStateChange> dxpLifeCycleStates, 
                                             Func<string, IULB_LifeCycleState> stateProvider, 
                                             bool isItemVisible) => 
            { 
                if (isItemVisible)
                {
                    AddNewItemWithRevisions(dxpItem, dxpItemRevisions, dxpLifeCycleStates, stateProvider);
                }
                else
                {
                    this.folderItemsAllCount--;
                }
                
                return true;
            };
            this.enumerator.Filter = (item) => LicenseAccessibility.IsItemAllowed(item, this.Vault);
            this.enumerator.EnumerateNextRange();
        }
        
        /// <summary>
        /// The item row's type comes from the first revision's content type. The row is imported
        /// and either dropped as excluded, which reduces the total, or added once by PrimaryKey.
        /// Each revision then becomes its own row, again only when its PrimaryKey is new, so
        /// re-imports never duplicate rows.
        /// </summary>
        private void AddNewItemWithRevisions(IULB_Item dxpItem, 
                                                IList<KeyValuePair<string, IULB_ItemRevision>> dxpItemRevisions,
                                                ILookup<string, IULB_LifeCycleStateChange> dxpLifeCycleStates,
                                                Func<string, IULB_LifeCycleState> stateProvider
                                                )
        {
            var firstRevisionWrapper = dxpItemRevisions.First().Value;
            var contTypeGuid = firstRevisionWrapper.GetContentTypeGUID();
			ItemWrapper folderItem = ItemUniquenessHelper.CreateItemWrapper(contTypeGuid);

            folderItem.Import(this.Vault, dxpItem, dxpItemRevisions, dxpLifeCycleStates, stateProvider);

            if (IsExcluded(folderItem))
            {
                this.folderItemsAllCount--;
                return;
            }

            if (Items.All(l => l.PrimaryKey != folderItem.PrimaryKey))
                Items.Add(folderItem);

            foreach (var dxpRevision in dxpItemRevisions)
            {				
				RevisionWrapper itemRevision = ItemUniquenessHelper.CreateRevisionWrapper(contTypeGuid);                
                itemRevision.Import(this.Vault, dxpItem, dxpRevision.Value, dxpLifeCycleStates, stateProvider);

                if (Items.All(l => l.PrimaryKey != itemRevision.PrimaryKey))
                    Items.Add(itemRevision);
            }
        }

        /// <summary>
        /// Excludes items in a planned state when planned revisions are being excluded, and items
        /// whose revision is not applicable when restricted usage is being excluded.
        /// </summary>
        private bool IsExcluded(ItemWrapper folderItem)
        {
            bool excludePlannedRevisions = this.NeedExcludePlannedRevisions(false)
                && ItemStateHelper.IsPlannedStateName(folderItem.State);
            if (excludePlannedRevisions)
                return true;

            bool excludeApplicableRevisions = this.NeedExcludeRestrictedForUsage(false)
                && !folderItem.GetRevision().GetIsApplicable();
            if (excludeApplicableRevisions)
                return true;

            return false;
        }

        /// <summary>
        /// Initializes the enumeration of item results on the current model. 
        /// </summary>
        private DxpItemsEnumerator GetItemsResultEnumerator(AsyncCallbackEventArgs e)
        {
            // These exceptions reach the caller's handler; OnGetFolderItemsRecieveResult catches
            // them and shows the message.
            if (!(e.Result is IULB_ItemsResult itemsResult))
                throw new InvalidCastException(nameof(e.Result));

			if (itemsResult.GetResult() == null)
            	throw new InvalidOperationException("Search result is empty");

			if (!itemsResult.GetResult().GetSuccess())
				throw new InvalidOperationException(itemsResult.GetResult().GetMessage());

			DXP.IEDM_AsyncContext context = itemsResult.GetContext();
            var enumerator = new DxpItemsEnumerator(this, 1000)
            {
                AsyncContext = context
            };

            // An outdated enumerator has no Items, but with CanContinue false its first call only
            // invokes Completed.
            if (this.IsRequestOutdated(context))
            {
                enumerator.CanContinue = false;
                return enumerator;
            }

            Logger.DebugIf(DeepDiagnosticsOn, $"({context.GetParameter(RequestNumberParameter, "-1")}) FolderItems: Get Enumerate state ...");
            enumerator.Items = itemsResult.GetItems();
            // Revisions are grouped by item GUID, and life-cycle changes by revision GUID.
            enumerator.RevisionsLookup = itemsResult.GetItemRevisions().ConvertToLookup((item)=> item.GetItemGUID());
            enumerator.LifeCycleStatesLookup = itemsResult.GetLifeCycleStateChanges().ConvertToLookup(item=> item.GetItemRevisionGUID());

            int nativeItemsCount = enumerator.Items.GetCount();
            int nativeRevisionsCount = itemsResult.GetItemRevisions().GetCount();

            // Only results with more than 10 revisions get a provider. It caches states
            // case-insensitively, so each state GUID is fetched from the vault once per result.
            if (nativeRevisionsCount > 10)
            {
                var stateCache = new Dictionary<string, IULB_LifeCycleState>(StringComparer.OrdinalIgnoreCase);
                enumerator.LifeCycleStateProvider = (string stateGuid) =>
                {
                    if (!stateCache.TryGetValue(stateGuid, out var state))
                    {
                        stateCache[stateGuid] = state = Vault.LifeCycleStateByGUID(stateGuid);
                    }

                    return state;
                };
            }

            Logger.DebugIf(DeepDiagnosticsOn, $"({context.GetParameter(RequestNumberParameter, "-1")}) FolderItems: Enumerate {nativeItemsCount} items...");
            // Reserves room for one row per item and one per revision.
            Items.SetCapacity(nativeItemsCount + nativeRevisionsCount);

            return enumerator;
        }

        /// <summary>
        /// Processes requests of the export columns data. Handler of LoadER event.
        /// </summary>
        /// <param name="argColumns">Active column list.</param>
        /// <param name="eventHandlerProcessData">Handler of ProcessER event.</param>
        private async void LoadExportedDataEventHandler(List<string> argColumns, EventHandler<DataSourceEventArgs> eventHandlerProcessData)
        {
            // Exports a snapshot so rows changing during the await do not affect the exported set.
            if (eventHandlerProcessData == null || this.Vault == null)
                return;
            
            ExportDataProvider exporter = new ExportDataProvider(eventHandlerProcessData);

            var baseItems = new List<BaseItemWrapper>(Items);
            await exporter.LoadData(argColumns, baseItems);
        }
        
        /// <summary>
        /// Each column is described as its field name paired with "True" or "False" for visibility,
        /// in allColumns order.
        /// </summary>
        protected override IEDMS_GridDataProvider CreateAndInitExportDataProvider()
        {
			var dictionary = new DictionaryWideString();
			foreach (ColumnViewModel column in this.allColumns.OrderBy(i => i))
			{
				dictionary.NewPair(column.FieldName, column.Visible.ToString(), out int unused);
			}

            var provider = new GridViewDataProvider();
            provider.OnGetData += LoadExportedDataEventHandler;
            provider.SetColumns(dictionary);
            return provider;
        }
        
        /// <summary>
        /// Only in filtered navigation mode is the focused item resolved to its HRID, which then
        /// narrows the server query; otherwise no filter is applied.
        /// </summary>
        private String GetItemHRIDFilter(IEDMS_Vault vault, IEDM_AsyncContext context)
        {
            if (!IsNavigationOptionFilteredSet(context))
                return String.Empty;
                
            string focusedItem = FolderAspectViewModelBase.GetFocusedItemID(context);
            if (string.IsNullOrWhiteSpace(focusedItem))
                return String.Empty;
                
            var item = GetFirstItemByGuid(focusedItem, vault, context, GetItemOptions());
            return item?.GetHRID() ?? String.Empty;
        }

        /// <summary>
        /// Does nothing if any argument is null, so no count callback fires and no page is
        /// requested.
        /// </summary>
        private void GetFolderItemsCount(IEDMS_Vault vault, IULB_Folder folder, IEDM_AsyncContext context)   
        {
            if (vault != null && folder != null && context != null)
            {
                string filter = GetItemHRIDFilter(vault, context);

                TEDMS_VaultFlagSet flags = Helpers.GetVaultFlagsFromContext(context, new TEDMS_VaultFlagSet());
                    vault.GetFolderItemsCount(folder.GetGUID(),
                    ContentTypeFilter,
                    filter,
                    String.Empty,
                    String.Empty,
                    this.GetItemOptions(),
                    flags,
                    CreateCallback(OnGetFolderItemsCountRecieveResult),
                    context);
            }
        }

        /// <summary>
        /// The result's own context is reused for the page request, so the same request number
        /// guards the page result.
        /// </summary>
        private void OnGetFolderItemsCountRecieveResult(object sender, AsyncCallbackEventArgs e)
        {
            IEDM_ItemsCountResult itemCountResult = e.Result as IEDM_ItemsCountResult;
            IEDM_AsyncContext context = null;
            
            // Stale counts are ignored, so a slow count from an earlier folder cannot start a page
            // load.
            if (itemCountResult != null && !this.IsRequestOutdated(context = itemCountResult.GetContext()))
            {
                SetResultProcessed(itemCountResult, GetFolderItemsCountName);
                this.folderItemsAllCount = itemCountResult.GetItemsCount();
                this.LoadFolderItems(this.Vault, this.Folder, context);
            }
        }

        private string FormatResultProcessedParameterKey(string requestId) => "ResultProcessed_" + requestId;

        /// <summary>
        /// Marks the context key "ResultProcessed_" plus the request id as True; LoadFolderItems
        /// resets the page key to False before sending.
        /// </summary>
        private void SetResultProcessed(IEDM_AsyncResult result, string requestId)
        {
            if (!String.IsNullOrEmpty(requestId) && result != null)
            {
                result.GetContext()?.SetParameter(FormatResultProcessedParameterKey(requestId), bool.TrueString);
            }
        }

        /// <summary>
        /// Empty when no details frame is attached.
        /// </summary>
        private string ContentTypeFilter => this.FolderDetailsFrame?.GetContentTypeFilter() ?? String.Empty;

        #endregion

        #region ProcessRequests

        /// <summary>
        /// A null context, a missing number or a non-numeric value counts as outdated. Example: a
        /// context stamped "3" while the counter is 4 is outdated.
        /// </summary>
        private bool IsRequestOutdated(IEDM_AsyncContext context)
        {
            string requestNumberStr = context?.GetParameter(RequestNumberParameter, "-1");
            // Volatile.Read pairs with the Interlocked.Increment in SetState, so the latest
            // counter value is read.
            return (int.TryParse(requestNumberStr, out int requestNumber) == false) || Volatile.Read(ref this.lastRequestNumber) != requestNumber;
        }

        private void LoadFolderItems(IEDMS_Vault vault, IULB_Folder folder, IEDM_AsyncContext context)
        {
            // Pending requests are cancelled even when this request turns out to be outdated.
            this.AsyncResultList.CancelAndClearAll();

            if (IsRequestOutdated(context))
            {
                return;
            }

            this.WorkspaceComponentsPromotionVisible = false;

            this.IsLoading = true;

            Logger.DebugIf(DeepDiagnosticsOn, $"{context.GetParameter(RequestNumberParameter, "-1")} FolderItems: Start request for new page: " + this.showPageInfo.ToString());
            // Nav_ParentFolderGUID in the context overrides the current folder.
            string folderGUID = context.GetParameter("Nav_ParentFolderGUID", folder.GetGUID());

            context.SetParameter(FormatResultProcessedParameterKey(GetItemsPerPageForFolderName), bool.FalseString);

            string filter = GetItemHRIDFilter(vault, context);
            TEDMS_VaultFlagSet flags = Helpers.GetVaultFlagsFromContext(context, new TEDMS_VaultFlagSet());
            
            this.AsyncResultList.Add(vault.GetItemsPerPageForFolderOrdering(folderGUID,
                     ContentTypeFilter,
                     filter,
                     String.Empty,
                     String.Empty,
                     OrderByFieldName,
                     this.GetItemOptions(),
                     flags,
                     CreateCallback(OnGetFolderItemsRecieveResult),
                     context,
                     this.showPageInfo.Number,
                     this.showPageInfo.Size
                ));
        }
        
        /// <summary>
        /// Reads Context after base.SetState has replaced it. A size of -1 requests all pages at
        /// once, otherwise pages hold 150 items, starting at page 0.
        /// </summary>
        private void InitializePageParams()
        {
            this.lastShowOptions = this.Context.GetShowFolderOptions();
            this.showPageInfo.Size = this.lastShowOptions.AllPages ? -1 : 150;
            this.showPageInfo.Number = 0;
        }

        /// <summary>
        /// Cancels pending requests, including a running page load, and fetches the one item with
        /// life-cycle state info.
        /// </summary>
        private void RefreshItem(string itemGUID)
        {
            if (string.IsNullOrWhiteSpace(itemGUID))
                return;
            
            this.AsyncResultList.CancelAndClearAll();

            var flags = new TEDMS_VaultFlagSet(TEDMS_VaultFlag.TEDMS_VaultFlag_WantLifeCycleStateInfo);

            this.AsyncResultList.Add(this.Vault.GetItemsByGUID(
                itemGUID,
                this.GetItemOptions(),
                flags,
                AspectViewModelBase.CreateCallback(OnGetItemsByGUID),
                this.Context));
        }

        /// <summary>
        /// In filtered navigation mode it picks the row to select: the latest revision's GUID when
        /// Nav_FocusRevisionNode is true, otherwise the item GUID. The processor replaces any
        /// existing rows for the item, and the completion callback applies the selection.
        /// </summary>
        private void OnGetItemsByGUID(object sender, AsyncCallbackEventArgs e)
        {
            var lastSelectedItem = SelectedItem?.GUID;
            var selectRevision = false;

            var enumerator = GetItemsResultEnumerator(e);
            if (!this.IsRequestOutdated(enumerator.AsyncContext) && enumerator.CanContinue && IsNavigationOptionFilteredSet(enumerator.AsyncContext))
            {
                selectRevision = true;
                var firstItem = (IULB_Item)enumerator.Items.First();
                if(bool.TryParse(enumerator.AsyncContext.GetParameter("Nav_FocusRevisionNode", bool.FalseString), out var fr) && fr)
                {
                    var revisions = BaseItemWrapper.GetRevisionsForItem(firstItem.GetGUID(), enumerator.RevisionsLookup);
                    lastSelectedItem = revisions.Last().Value.GetGUID();
                }
                else
                {
                    lastSelectedItem = firstItem.GetGUID();
                }
            }

            // The lambda captures selectRevision, so a value set later by the delete predicate is
            // seen here.
            enumerator.Completed = obj =>
            {
                if (selectRevision)
                {
                    // Forces the selection notification even when the same revision is selected
                    // again.
                    using (this.forceSelectedNotificationMonitor.DeclareBusyBlock())
                    {
                        this.SelectItem(lastSelectedItem);
                        this.FocusedItem = SelectedItem;
                    }
                }
            };
            enumerator.ItemProcessor = (IULB_Item dxpItem, 
                                        IList<KeyValuePair<string, IULB_ItemRevision>> dxpItemRevisions, 
                                        ILookup<string, IULB_LifeCycleStateChange> dxpLifeCycleStates, 
                                        Func<string, IULB_LifeCycleState> stateProvider, 
                                        bool isItemVisible) => 
            { 
                var itemGUID = dxpItem.GetGUID();
                // Existing rows for the item are removed first so the fresh import replaces them
                // rather than being skipped as duplicates.
                var deletedItem = Items.FirstOrDefault(i => string.Equals(i.GUID, itemGUID, StringComparison.OrdinalIgnoreCase));
                if (deletedItem != null)
                {
                    DeleteItem(deletedItem.GUID, (guid) => 
                    {
                        if (string.Equals(guid, lastSelectedItem, StringComparison.OrdinalIgnoreCase))
                            selectRevision = true;

                        return true;
                    });
                }
        
                if (isItemVisible)
                {
                    AddNewItemWithRevisions(dxpItem, dxpItemRevisions, dxpLifeCycleStates, stateProvider);
                }
                else 
                {
                    this.folderItemsAllCount--;
                }
                
                // Ends the current range after each item; EnumerateNextRange still queues further
                // ranges while items remain.
                return false;
            };
            enumerator.Filter = (item) => LicenseAccessibility.IsItemAllowed(item, this.Vault);
            enumerator.EnumerateNextRange();
        }
        
        /// <summary>
        /// Matches GUIDs case-insensitively and falls back to the first row, or null when Items is
        /// empty.
        /// </summary>
        private void SelectItem(string selectedItemGUID)
        {
            this.SelectedItem = Items.FirstOrDefault(i => string.Equals(i.GUID, selectedItemGUID, StringComparison.OrdinalIgnoreCase)) 
                             ?? Items.FirstOrDefault();
        }

        private void DeleteItem(string itemGUID)
        {
            DeleteItem(itemGUID, (guid) => true);
        }        
        
        /// <summary>
        /// Finds the first row with that GUID. For an item row, its revision rows (ForeignKey equal
        /// to its PrimaryKey) are removed first, each only if the predicate allows. The total is
        /// decremented when the matched row itself is removed, whether it is an item or a revision
        /// row.
        /// </summary>
        private void DeleteItem(string itemGUID, Predicate<string> filter)
        {
            if (string.IsNullOrWhiteSpace(itemGUID))
                return;
            
            var item = Items.FirstOrDefault(x => string.Equals(x.GUID, itemGUID, StringComparison.OrdinalIgnoreCase));
            if (item != null)
            {
                if (item is ItemWrapper)
                {
                    foreach (var revision in Items.Where(i => string.Equals(i.ForeignKey, item.PrimaryKey, StringComparison.OrdinalIgnoreCase)).ToArray())
                    {
                        if (filter(revision.GUID))
                            Items.Remove(revision);
                    }
                }
        
                if (filter(item.GUID))
                {
                    Items.Remove(item);
                    this.folderItemsAllCount--;
                }
            }
        }        
        
        #endregion

        #region ICustomSortHandler

        /// <summary>
        /// Takes over only the HRID column and only when both rows are revisions; it then orders
        /// them by creation date. Otherwise it returns false with compareResult -2 and the grid
        /// compares normally.
        /// </summary>
        bool ICustomSortHandler.Handled(object item1, object item2, string fieldName, bool ascendingOrder, out int compareResult)
        {
            compareResult = -2;
            var byRevisionId = fieldName == OrderByFieldName;

            if (byRevisionId)
            {
                var revisionWrapper1 = item1 as RevisionWrapper;
                var revisionWrapper2 = item2 as RevisionWrapper;

                if ((byRevisionId = (revisionWrapper1 != null && revisionWrapper2 != null)))
                {
                    compareResult = 
                        Comparer<double>.Default.Compare(
                            revisionWrapper1.GetRevision().GetCreatedDate(),
                            revisionWrapper2.GetRevision().GetCreatedDate()
                        );
                }
            }

            return byRevisionId;
        }

        #endregion

        #region Revision events
        
        /// <summary>
        /// With latest-revisions display, the vault's new last revision becomes a row and the
        /// item's last existing row is removed. The item row is then updated to that revision, or
        /// removed if none remains. Otherwise the deleted revision's row is removed and the item
        /// row moves to the newest remaining revision by creation date, or is removed when none is
        /// left.
        /// </summary>
        public void ProcessDeleteRevision(IVEN_Revision_VaultAction notification)
        {
            string parameters = notification?.GetParameters();
            if (!string.IsNullOrWhiteSpace(parameters))
            {
                string itemGuid = ParseParametersHelper.GetFirstValue(parameters, "ItemGUID", StringComparison.Ordinal, "|", "=");
                string revisionGuid = ParseParametersHelper.GetFirstValue(parameters, "RevisionGUID", StringComparison.Ordinal, "|", "=");

                if (!string.IsNullOrWhiteSpace(itemGuid))
                {
                    // Collected before any row is added, so it holds only the rows that existed
                    // when the notification arrived.
                    var viewItems = Items.Where(x => x.GetItem().GetGUID() == itemGuid).ToList();
                    var rootItem = Items.FirstOrDefault(x => x.GetItem().GetGUID() == itemGuid) as ItemWrapper;
                    var dxpItem = this.Vault.ItemByGUID(itemGuid);
                    var showLatestRevisions = this.Context.GetShowFolderOptions().LatestRevisions;
                    
                    if (showLatestRevisions)
                    {
                        var revision = this.Vault.GetLastItemRevision(itemGuid);
                        if (revision != null)
                        {
                            RevisionWrapper itemRevision = ItemUniquenessHelper.CreateRevisionWrapper(revision.GetContentTypeGUID());
                            // The import reuses the life-cycle lookups of the last folder page
                            // enumerator, if one exists.
                            if(this.enumerator != null)
                            {
                                itemRevision.Import(this.Vault, dxpItem, revision, this.enumerator.LifeCycleStatesLookup, this.enumerator.LifeCycleStateProvider);
                            }
                            
                            if (!Items.Any(l => l.PrimaryKey == itemRevision.PrimaryKey))
                            Items.Add(itemRevision);
                        }

                        if (viewItems.Any())
                            Items.Remove(viewItems.LastOrDefault());

                        if(revision == null)
                        {
                            Items.Remove(rootItem);
                        }

                        if (rootItem != null && revision != null)
                        {
                            rootItem.UpdateRevision(revision);
                        }
                        
                        return;
                    }
                    
                    if (viewItems.Any())
                    {
                        var currItem = viewItems.LastOrDefault(x => x.GetRevision().GetGUID() == revisionGuid);
                        if (currItem != null)
                            Items.Remove(currItem);

                        // Ordered by creation date so the last match is the newest revision other
                        // than the deleted one.
                        var previousItem = viewItems
                            .OrderBy(x => x.GetRevision().GetCreatedDate())                            
                            .LastOrDefault(x => x.GetRevision().GetGUID() != revisionGuid);

                        if (rootItem != null)
                        {
                            if (previousItem != null)
                            {
                                rootItem.UpdateRevision(previousItem.GetRevision());
                            }
                            else
                            {
                                Items.Remove(rootItem);
                            }
                        }
                    }
                }
            }
        }

        #endregion

    }
}
