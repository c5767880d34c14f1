/*
 * Runs one vault explorer view. It connects a main view model, a folder tree presenter, folder and
 * revision detail views and the plugin aggregators, and passes user actions between them.
 * Initialization is deferred: Initialize waits for the view handle, then a one-shot timer runs
 * ProceedInitialization on the UI thread. Vault refreshes, auto-selections and navigations that
 * arrive too early are flagged and replayed once the folder view or tree has loaded. The shared
 * savedStateContext carries navigation parameters from INI loading, vault changes and refreshes
 * into the next tree fetch or folder load. Tree selections load a folder or a virtual-folder view,
 * Select notifications start a debounced revision load, and vault switches save and restore
 * per-vault navigation history.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Threading;
using Melnotro.Controls.Wpf;
using DXP;
using EDP;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.Constants;
using VaultExplorer.Common.Entities.Common;
using VaultExplorer.Common.Entities.SDK.FolderEntities;
using VaultExplorer.Common.Entities.SDK.RevisionEntities;
using VaultExplorer.Common.Enums;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Interfaces;
using VaultExplorer.Common.Interfaces.DynamicButtons;
using VaultExplorer.Common.Interfaces.Services;
using VaultExplorer.Common.Interfaces.UI;
using VaultExplorer.Common.Licensing;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Managers.FolderCache;
using VaultExplorer.Common.NotificationEntities;
using VaultExplorer.Common.PluginStateArguments;
using VaultExplorer.Common.Services;
using VaultExplorer.Common.Utils;
using VaultExplorer.Common.Wpf.Properties;
using VaultExplorer.Common.Wpf.ViewModels.Buttons;
using VaultExplorer.Common.Wpf.ViewModels.MenuItems;
using VaultExplorer.Source_Code.Managers;
using VaultExplorer.Wpf;
using VaultExplorer.Wpf.Enums;
using VaultExplorer.Wpf.ViewModels;
using Trace = VaultExplorer.Common.Managers.Logger;

namespace VaultExplorer.Source_Code.Presenters
{
    /// <summary>
    /// Presenter behind one vault view, identified to plugins by Name. Separate lock objects guard
    /// initialization, selection, the vault drop-down, revision loading, the folder details view,
    /// paging and plugin completion, so these paths do not share one lock. Most handlers assume
    /// ProceedInitialization has already assigned the views and TreePresenter.
    /// </summary>
    public class SingleVaultPresenter : NotifyPropertyChangedBase, ISingleVaultPresenter, IComponentCompositionTarget, IDisposable
    {
        private const int InitializationLimit = 1000;
        private const bool DeepDiagnosticsOn = false;
        /// <summary>
        /// Serves both as the Id of the Add button and as the Tag of the first popup menu item.
        /// IsVisibleButtonAddComponentAndPopup finds that menu item by this tag in order to rename
        /// it.
        /// </summary>
        private const string AddComponentTag = "AddComponent";
        /// <summary>
        /// Compared case-insensitively with the Plugin argument of a navigation command.
        /// PluginNameFolders is also the tab shown after any successful folder navigation.
        /// </summary>
        private const string PluginNameFolders = "Folders";
        private const string PluginNameSearch = "Search";

        /// <summary>
        /// Keys looked up in the dictionary parsed from a navigation command string.
        /// NavigateViewPage is also written by NavigateToProjectByGuid, and NavigateRevisionGuid is
        /// also read from the tree's context by NeedShowWebBrowser.
        /// </summary>
        private const string NavigateFolderGuid = "FolderGUID";
        private const string NavigateForceRefresh = "ForceRefresh";
        private const string NavigateRevisionGuid = "RevisionGUID";
        private const string NavigateFolderPath = "FolderPath";
        private const string NavigateViewPage = "ViewPage";
        private const string NavigateProjectGuid = "ProjectGUID";

        /// <summary>
        /// Drop-down entries that carry one of these IDs instead of a vault GUID.
        /// MainViewModelOnVaultSelectionChange switches on them. OnlyTreeRefresh has no case of its
        /// own, so it goes to the default branch and is looked up like a vault GUID.
        /// </summary>
        private const string VaultMenuItemRefreshAll = "RefreshAll";
        private const string VaultMenuItemAdministration = "VaultAdministration";
        private const string VaultMenuItemOnlyTreeRefresh = "OnlyTreeRefresh";

        private readonly bool isDebugPrintIniData;

        /// <summary>
        /// Both frames are created in the constructor and handed to the views during
        /// ProceedInitialization. The folder frame answers selection queries through the OnGet*
        /// handlers in the Context Objects region.
        /// </summary>
        private readonly RevisionDetailsFrame revisionDetailsFrame;
        private readonly FolderDetailsFrame folderDetailsFrame;

        /// <summary>
        /// Raises page-change, empty-view and force-refresh-list events that come from the two
        /// frames. The constructor subscribes to them.
        /// </summary>
        private readonly DelphiNotificationManager delphiNotificationManager;

        /// <summary>
        /// One-shot timer with no due time until TriggerInitialization arms it. It fires on a
        /// thread-pool thread.
        /// </summary>
        private System.Threading.Timer timerInitialization;
        /// <summary>
        /// Debounce timer for revision loads. It fires once, 100 ms after the last Start, and
        /// handlers are swapped in and out of Elapsed by DoLoadRevision.
        /// </summary>
        private System.Timers.Timer loadRevisionTimer;

        /// <summary>
        /// Aspects passed to the revision details view for the last loaded revision, already
        /// filtered by license.
        /// </summary>
        private List<AspectViewInfo> selectedAspects;

        private IFolderMenuBuilder menuFolderProperties;
        /// <summary>
        /// The most recent Select notification. FireSelectionCommand publishes it together with the
        /// tree's selected folder.
        /// </summary>
        private Notification lastSelectedRevisionNotification;
        private IFolderDetailsView folderDetailsView;
        private IRevisionDetailsView revisionDetailsView;
        private IFolderViewMain folderViewMain;
        private IHistoryNavigation historyNavigation;

        private bool isDisabled;
        private VaultStateEventArg vaultState;
        /// <summary>
        /// Folder from the latest tree selection. It is null when the selected node's Tag is not an
        /// IULB_Folder. It drives header-button state, item creation, imports and the project web
        /// browser check.
        /// </summary>
        private IULB_Folder currentFolder;
        /// <summary>
        /// Context shared between loads. INI loading, vault changes, refreshes and navigation write
        /// parameters here, and the next tree fetch or folder load reads them. Several paths
        /// replace it wholesale rather than update it.
        /// </summary>
        private IEDM_AsyncContext savedStateContext;
        /// <summary>
        /// Set only at the end of ProceedInitialization. Until then refreshes, selections and tree
        /// fetches are deferred or skipped.
        /// </summary>
        private bool finishedInitialization;
        /// <summary>
        /// Records a SetAutoselectionCommand that arrived before the presenter could apply it. The
        /// flag is consumed by ApplySelectionCommand.
        /// </summary>
        private bool applySelectionOnFinishLoad;
        private bool refreshVaultOnInitializationFinished;
        /// <summary>
        /// Navigation command text held back until the tree has nodes.
        /// TreePresenter_OnFinishLoadingTree reposts it and then clears it.
        /// </summary>
        private string navigateToCommandOnLoadTree;
        /// <summary>
        /// Backing flags for the CanExecute checks of the popup's second and third actions. Only
        /// IsVisibleButtonAddComponentAndPopup updates them.
        /// </summary>
        private bool canCreateOtherItem;
        private bool canImportLibrary;
        /// <summary>
        /// Null until panels are applied. FilterPluginAggregatorsContent treats null as "all panels
        /// visible".
        /// </summary>
        private TVaultExplorerPanelsSet currentVisiblePanels;
        private VaultSelectionEventArgs lastSelectionArgument;
        /// <summary>
        /// Set when the last drop-down fill found no vaults. The next fill that does find vaults
        /// then performs a full refresh.
        /// </summary>
        private bool absentVault;
        private IProjectDetailsControl webBrowserControl;
        private ILibraryHealth libraryHealth;
        /// <summary>
        /// Context that came with the latest tree selection. It is read for web browser
        /// initialization and by NeedShowWebBrowser.
        /// </summary>
        private IEDM_AsyncContext currentContext;
        private IFolderDetailsHeaderView currentFolderDetailsHeader;
        /// <summary>
        /// Started by StartModalShow. It is reported and cleared on the first revision load that
        /// follows.
        /// </summary>
        private Stopwatch modalOpenWatch;

        #region Import Members

        /// <summary>
        /// Filled by MEF composition. These fields are null until imports are satisfied, which
        /// UpdateDependencies and FilterPluginAggregatorsContent allow for.
        /// </summary>
        [Import]
        private IPluginsManager pluginsManager;
        [Import]
        private IUserVaultPreferencesService userStateManager;
        [Import]
        private IComponentCompositionService compositionService;

        #endregion

        public string Name { get; set; }

        /// <summary>
        /// Subscribed to NotificationManager once during ProceedInitialization. It routes vault
        /// notifications into NotificationObserver_OnNotificationReceive.
        /// </summary>
        private readonly NotificationObserver notificationObserver = new NotificationObserver();
        private readonly string selectedContentType = "";
        private IEDMS_Vault currentVault;

        private readonly object lockLoadingPage = new object();

        private readonly object lockInitialization = new object();
        private readonly object lockerSelection = new object();
        private readonly object lockerInitDropDown = new object();
        private readonly object lockerLoadRevisionDetails = new object();
        private readonly object lockerfolderDetailsView = new object();
        private readonly object lockPluginFinishExecution = new object();

        private IMainViewModel mainViewModel;

        /// <summary>
        /// Saved history and breadcrumb history per vault GUID. SelectVault stores the outgoing
        /// vault's entry and restores the incoming one under a lock on this dictionary.
        /// </summary>
        private readonly Dictionary<string, NavigationHistoryInfo> navigationHistory = new Dictionary<string, NavigationHistoryInfo>();
        /// <summary>
        /// Header buttons created by this presenter. The Add/Popup visibility handler walks this
        /// list to update captions and command state.
        /// </summary>
        private readonly List<IButtonDescriptor> folderViewButtons = new List<IButtonDescriptor>();
        private readonly object lockHistoryNavigation = new object();
        /// <summary>
        /// GUIDs of folders whose next load must bypass the cache. LoadFolderCommand removes a GUID
        /// when it uses it, and RefreshVaultCommand clears the whole list.
        /// </summary>
        private IWideStrings folderListToForceRefresh = new ADWideStrings();

        /// <summary>
        /// Moves the PropertyChanged subscription from the old model to the new one. Only the
        /// current model can then trigger RefreshVaultIfDisabled.
        /// </summary>
        public IMainViewModel MainViewModel
        {
            get => mainViewModel;
            set
            {
                if(mainViewModel != null)
                    mainViewModel.PropertyChanged -= MainViewModelOnPropertyChanged;
                
                mainViewModel = value;

                if(mainViewModel != null)
                    mainViewModel.PropertyChanged += MainViewModelOnPropertyChanged;
            }
        }

        /// <summary>
        /// Only a change to Visible is acted on. Every other property change is ignored.
        /// </summary>
        private void MainViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if(args.PropertyName != nameof(IMainViewModel.Visible))
                return;

            RefreshVaultIfDisabled();
        }

        /// <summary>
        /// Returns unless the view is visible. The vault comparison uses the GUID from the server
        /// manager's enterprise vault. If the manager or its vault is null, the right side is null,
        /// so a refresh runs unless the current vault's GUID is null as well.
        /// </summary>
        private void RefreshVaultIfDisabled()
        {
            if(MainViewModel?.Visible != true)
                return;

            // the idea looks as follows: we should refresh vault only if it is disabled or else
            // doing so will result in double refreshing
            if(CurrentVault != null && CurrentVault.GetVaultGUID() == EDP.Utils.GetDXPServerManager()
                                                                               ?.GetEnterpriseVault()?.GetVaultGUID())
                return;

            RefreshVaultCommand();
        }

        public ITreePresenter TreePresenter { get; set; }

        /// <summary>
        /// Starts with an empty handler, so the setter can raise the event without a null check.
        /// </summary>
        public event EventHandler CurrentVaultChanged = (a, e) => { };

        private IFolderDetailsHeaderViewOwner currentFolderDetailsHeaderOwner;
        /// <summary>
        /// The check uses reference equality. Setting the same instance again raises nothing, while
        /// a different object for the same vault still raises CurrentVaultChanged.
        /// </summary>
        public IEDMS_Vault CurrentVault
        {
            get => currentVault;
            set
            {
                if(currentVault == value)
                    return;
                currentVault = value;
                CurrentVaultChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Handed to the folder details frame each time it raises OnGetBrowseData.
        /// </summary>
        public TBrowseItemsOptionSet BrowseItemsOptions { get; set; }

        /// <summary>
        /// When a tab plugin is active, its selection for this presenter's Name is returned.
        /// Otherwise the folder details view's selection is returned.
        /// </summary>
        public IInterfaceList GetSelectedItems
        {
            get
            {
                var tabPlugin = MainViewModel.GetCurrentTabPlugin();
                IInterfaceList result = null;
                if (tabPlugin == null)
                    result = folderDetailsView.GetSelectedItems;
                else
                    result = tabPlugin.GetSelectedItems(this.Name);
                return result;
            }
        }

        /// <summary>
        /// Copies the selection into a list in the same order. Each element is cast to IULB_Item,
        /// so an element of another type throws InvalidCastException.
        /// </summary>
        public IEnumerable<IULB_Item> GetSelectedUlbItems()
        {
            var result = new List<IULB_Item>();
            var selection = this.GetSelectedItems;
            for (var i = 0; i < selection.GetCount(); i++)
            {
                var item = (IULB_Item) selection.Get(i);
                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Uses the same source rule as GetSelectedItems, but for revisions.
        /// </summary>
        public IInterfaceList GetSelectedRevisions
        {
            get
            {
                var tabPlugin = MainViewModel.GetCurrentTabPlugin();
                IInterfaceList result = null;
                if (tabPlugin == null)
                    result = folderDetailsView.GetSelectedRevisions;
                else
                    result = tabPlugin.GetSelectedRevisions(this.Name);
                return result;
            }
        }

        public List<IPluginFolderProperties> FolderProperties { get; set; }

        public bool IsModal { get; set; }

        /// <summary>
        /// Every assignment, even of the same value, is pushed to all plugin aggregators through
        /// UpdateDependencies.
        /// </summary>
        public bool IsDisabled
        {
            get => isDisabled;
            set
            {
                isDisabled = value;
                UpdateDependencies(value);
            }
        }

        /// <summary>
        /// Deactivates or reactivates every aggregator for this presenter's Name. It does nothing
        /// while imports are unsatisfied or the aggregator list is null.
        /// </summary>
        private void UpdateDependencies(bool isDisabled)
        {
            if(pluginsManager?.PluginsAggregators != null)
            {
                foreach(var pluginsAggregator in pluginsManager.PluginsAggregators)
                {
                    pluginsAggregator.Deactivate(Name, isDisabled);
                }
            }
        }

        /// <summary>
        /// True when the saved context carries a non-blank Nav_Filtered value. LoadFromIni then
        /// skips reading the INI, so it does not overwrite a pending auto-selection.
        /// </summary>
        private bool IsAutoSelection => savedStateContext != null
                                        && !string.IsNullOrWhiteSpace(savedStateContext.GetParameter("Nav_Filtered", ""));

        /// <summary>
        /// Empty string rather than null when no vault is selected. Callers such as
        /// ApplySelectionCommand can then test it with IsNullOrEmpty.
        /// </summary>
        private string CurrentVaultId => CurrentVault == null ? string.Empty : CurrentVault.GetVaultGUID();

        #region Events

        public event EventHandler OnLoadFromIniRequest;
        public event EventHandler OnStartInitialization;
        public event EventHandler<VaultSelectionEventArgs> OnVaultSelectionChanged;
        public event EventHandler OnSaveToIniRequest;
        public event EventHandler<MoveFoldersEventArgs> OnMoveFolders; 

        #endregion

        /// <summary>
        /// Wires the folder frame's selection queries to this presenter and routes
        /// notification-manager events. Neither timer runs yet: the single-callback Threading.Timer
        /// constructor uses infinite due time and period until TriggerInitialization arms it.
        /// </summary>
        public SingleVaultPresenter()
        {
            revisionDetailsFrame = new RevisionDetailsFrame();
            folderDetailsFrame = new FolderDetailsFrame();
            folderDetailsFrame.OnGetBrowseData += FolderDetailsFrame_OnGetBrowseData;
            folderDetailsFrame.OnGetSelectedItems += FolderDetailsFrame_OnGetSelectedItems;
            folderDetailsFrame.OnGetSelectedItem += FolderDetailsFrame_OnGetSelectedItem;
            folderDetailsFrame.OnGetSelectedItemRevisions += FolderDetailsFrame_OnGetSelectedItemRevisions;
            folderDetailsFrame.OnGetSelectedRevision += FolderDetailsFrame_OnGetSelectedRevision;
            delphiNotificationManager = new DelphiNotificationManager(folderDetailsFrame, revisionDetailsFrame);
            delphiNotificationManager.OnPageChange += FolderDetailsFrame_OnPageChange;
            delphiNotificationManager.OnEmptyView += DelphiNotificationManager_OnEmptyView;
            delphiNotificationManager.OnAddFolderListToForceRefresh += OnAddFolderListToForceRefresh;

            BrowseItemsOptions = new TBrowseItemsOptionSet(new[] { TBrowseItemsOption.bioThresholdTo16k });

            timerInitialization = new System.Threading.Timer(TimerInitializationTick);
            loadRevisionTimer = new System.Timers.Timer(100) { AutoReset = false };
        }

        /// <summary>
        /// Starts at once if the view handle exists. Otherwise it waits for HandleCreated, because
        /// InitializeVaultsDropDown and the timer's Invoke need a created handle.
        /// </summary>
        public void Initialize()
        {
            if (MainViewModel.IsHandleCreated)
                TriggerInitialization();
            else
                MainViewModel.HandleCreated += MainControlHandleCreated;
        }

        /// <summary>
        /// Unsubscribes before triggering, so a later handle recreation does not start
        /// initialization again.
        /// </summary>
        private void MainControlHandleCreated(object sender, EventArgs e)
        {
            MainViewModel.HandleCreated -= MainControlHandleCreated;

            TriggerInitialization();
        }

        /// <summary>
        /// Dropping savedStateContext makes PrepareContextForRefresh build a fresh context from
        /// CurrentVault. Navigation parameters from earlier calls are therefore lost before the
        /// drop-down is refilled and the tree refetched.
        /// </summary>
        public void RefreshAll()
        {
            savedStateContext = null;
            PrepareContextForRefresh(true);
            InitializeVaultsDropDown(savedStateContext);
        }

        /// <summary>
        /// Uses the header of the last view switched to, then the header owner's header, then the
        /// folder details view's own header. It is null only when none of these exist.
        /// </summary>
        private IFolderDetailsHeaderView CurrentFolderDetailsHeader =>
            currentFolderDetailsHeader ??
            currentFolderDetailsHeaderOwner?.HeaderView ??
            folderDetailsView?.HeaderView;

        #region Initialization

        /// <summary>
        /// Re-arms the timer for a single tick after 200 ms. A second call within that window
        /// pushes the tick back, so bursts of calls start initialization once.
        /// </summary>
        private void TriggerInitialization()
        {
            lock(lockInitialization)
            {
                timerInitialization.Change(TimeSpan.FromMilliseconds(200), Timeout.InfiniteTimeSpan);
            }
        }

        /// <summary>
        /// Shows the empty message in both detail views when the main view reports an error.
        /// </summary>
        private void MainViewModelOnError(object sender, EventArgs e)
        {
            lock(lockInitialization)
            {
                folderDetailsView.ShowEmptyMessage(true);
                revisionDetailsView.ShowEmptyMessage(true);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. Invoke marshals ProceedInitialization to the UI thread and
        /// blocks until it returns, so the wait cursor is reset only after it completes.
        /// </summary>
        private void TimerInitializationTick(object state)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                MainViewModel.Invoke(new MethodInvoker(ProceedInitialization));
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Replays the work requested before initialization finished: first a vault refresh, then a
        /// pending auto-selection.
        /// </summary>
        private void RefreshAfterInit()
        {
            if(refreshVaultOnInitializationFinished)
            {
                RefreshVaultCommand();
            }

            if (applySelectionOnFinishLoad)
            {
                ApplySelectionCommand(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Runs at most once successfully, because finishedInitialization is checked on entry and
        /// NavigateToCommand can also call it directly. The views are obtained before the vault and
        /// context are set, and every event is subscribed before the drop-down is filled. Because
        /// finishedInitialization is still false when InitializeVaultsDropDown runs, the
        /// RefreshTreeCommand reached from it returns without fetching. Timing and the operation
        /// tracker are closed in finally even if a step throws.
        /// </summary>
        private void ProceedInitialization()
        {
            if(finishedInitialization)
                return;

            var watch = Stopwatch.StartNew();
            try
            {
                Trace.Debug("-- ProceedInitialization of MainUserControl started");
                OperationTrackerService.Current.TrackOperationStart("VaultInitializationOperation");

                MainViewModel.SuspendLayout();

                MainViewModel.OnError += MainViewModelOnError;
                MainViewModel.OnVaultSelectionChange += MainViewModelOnVaultSelectionChange;
                MainViewModel.FolderViewChanged += OnFolderViewChanged;

                historyNavigation = MainViewModel.HistoryNavigation;
                webBrowserControl = MainViewModel.CreateProjectDetailsControl();
                webBrowserControl.PropertyChanged += WebBrowserControlOnVisibilityChanged;
                webBrowserControl.OnProjectDeleted = WebBrowserProjectDeleted;
                webBrowserControl.OnProjectCloned = WebBrowserProjectCloned;

                libraryHealth = MainViewModel.CreateLibraryHealthControl();
                TreePresenter = MainViewModel.TreePresenter;
                TreePresenter.Initialize();
                TreePresenter.OnFinishLoadingTree += TreePresenter_OnFinishLoadingTree;
                TreePresenter.OnAppendPluginsToTree+=TreePresenter_OnAppendPluginsToTree;
                TreePresenter.OnShowDefaultView += TreePresenter_OnShowDefaultView;

                OnStartInitialization?.Invoke(this, EventArgs.Empty);

                // Uses the view that the first folder view plugin provides for this presenter's
                // Name. The detail views and header owner all come from it.
                folderViewMain = pluginsManager.FolderViewPlugin.FirstOrDefault().GetView(Name);
                revisionDetailsView = folderViewMain.RevisionDetailsView;
                // The header owner starts as the folder details view. OnFolderViewChanged later
                // replaces it.
                currentFolderDetailsHeaderOwner = folderDetailsView = folderViewMain.FolderDetailsView;
                
                MainViewModel.FolderView = folderViewMain;
                revisionDetailsView.DetailsFrame = revisionDetailsFrame;
                folderDetailsView.FolderDetailsFrame = folderDetailsFrame;

                CurrentVault = userStateManager.GetVault(String.Empty);
                // Raises OnLoadFromIniRequest first, then marks the context to refresh folder
                // details and force a data fetch.
                PrepareContextForRefresh(true, true);

                menuFolderProperties = MainViewModel.CreateFolderMenuBuilder();

                // Breadcrumb path changes are handled as navigation command strings.
                MainViewModel.Breadcrumb.PathChanged = NavigateToCommand;
                MainViewModel.Breadcrumb.ShowTab = s => MainViewModel.ShowTab(s);
                MainViewModel.OnRefreshRequest += MainViewModelOnRefreshRequest;
                MainViewModel.OnMoveFolders += MainViewModelOnMoveFolders;
                MainViewModel.OnViewAction += MainViewModelOnViewAction;
                MainViewModel.OnSwitchPlugin += MainViewModelOnSwitchPlugin;
                MainViewModel.OnRefreshCurrentPresenter += MainViewModelOnRefreshCurrentPresenter;

                TreePresenter.OnSelectionChanged += TreePresenter_OnSelectionChanged;
                TreePresenter.OnRightClick += TreePresenter_OnRightClick;
                TreePresenter.OnEmptyAction += TreePresenter_OnEmptyAction;
                TreePresenter.OnSuspendCommandsAction += TreePresenter_OnSuspendCommands;
                TreePresenter.OnResumeCommandsAction += TreePresenter_OnResumeCommands;

                // The modal flag is copied once. Setting IsModal after initialization does not
                // reach the folder details view.
                folderDetailsView.IsModal = IsModal;
                historyNavigation.OnHistorySelection += HistoryNavigation_OnHistorySelection;
                folderDetailsView.OnPageChange += FolderDetailsView_OnPageChange;
                folderDetailsView.OnViewOptionsChanged += FolderDetailsView_OnViewOptionsChanged;

                menuFolderProperties.FolderProperties = FolderProperties?.FirstOrDefault();
                menuFolderProperties.OnRefreshVault += _menuFolderProperties_OnRefreshVault;
                menuFolderProperties.RefreshLibraryHealthClick += MenuFolderPropertiesOnRefreshLibraryHealthClick;

                SubscribeToPlugins();
                AddComponentHeaderButtons();

                notificationObserver.OnNotificationReceive += NotificationObserver_OnNotificationReceive;
                NotificationManager.Instance.Subscribe(notificationObserver);

                // Fills the drop-down with the "ForceLoad" argument. The history is cleared
                // afterwards so the initial vault selection leaves no entries.
                InitializeVaultsDropDown("ForceLoad");
                historyNavigation.ClearHistory();

                // Reapplies panels stored by a SetVisiblePanels call made before TreePresenter
                // existed.
                ApplyPanelsToTree(currentVisiblePanels);
                MainViewModel.OnFinishLoading();
                MainViewModel.ResumeLayout();
                // Set before Visible becomes true. The Visible change runs RefreshVaultIfDisabled,
                // which calls RefreshVaultCommand, and that command only defers work while this
                // flag is false.
                finishedInitialization = true;
                MainViewModel.Visible = true;

                // Deferred refresh and selection requests run only after the folders view has
                // loaded.
                MainViewModel.ExecuteWhenFoldersViewLoaded(RefreshAfterInit);
            }
            finally
            {
                watch.Stop();
                AnalyticsMonitorService.TrackFeatureValueAnalytic("VE.ProceedInitialization",
                                                                          watch.ElapsedMilliseconds);
                OperationTrackerService.Current.TrackOperationStop("VaultInitializationOperation");
            }
        }

        /// <summary>
        /// Reloads the current folder with a forced refresh.
        /// </summary>
        private void MainViewModelOnRefreshCurrentPresenter(object sender, EventArgs e)
        {
            TreePresenterSelectionChangedImpl(true);
        }

        #endregion

        #region "Add Component & Popup" Header Button

        /// <summary>
        /// Creates an Add button and a popup button and registers both in folderViewButtons and the
        /// component header. The first popup action gets its header later, from
        /// IsVisibleButtonAddComponentAndPopup.
        /// </summary>
        private void AddComponentHeaderButtons()
        {
            var addComponentButton = new ButtonDescriptor();
            {
                addComponentButton.Id = AddComponentTag;
                addComponentButton.Caption = "Add Component";
                addComponentButton.ClickHandler = FolderDetailsView_OnAddComponentClick;
                // The visibility handler also rewrites captions and command availability each time
                // the header evaluates this button.
                addComponentButton.IsVisibleHandler = IsVisibleButtonAddComponentAndPopup;
            }
            folderViewButtons.Add(addComponentButton);
            folderDetailsView.HeaderView.ComponentHeader.AddButton(addComponentButton);

            var popupButton = new HeaderIconPopupButtonViewModel();
            {
                var firstAction = new MenuItemViewModel
                {
                    Tag = AddComponentTag,
                    Command = new SimpleCommand(() =>
                    {
                        FolderDetailsView_OnAddComponentClick(null, EventArgs.Empty);
                    }),
                };
                popupButton.ActionsMenu.Add(firstAction);

                var secondAction = new MenuItemViewModel()
                {
                    Header = Resources.Button_CreateOtherItem,
                    Command = new SimpleCommand(FolderDetailsView_OnAddItemClick, () => canCreateOtherItem)
                };
                popupButton.ActionsMenu.Add(secondAction);

                var thirdAction = new MenuItemViewModel()
                {
                    Header = Resources.Button_ImportLibrary,
                    Command = new SimpleCommand(FolderDetailsView_OnImportLibraryItemClick, () => canImportLibrary)
                };
                popupButton.ActionsMenu.Add(thirdAction);

                popupButton.IsVisibleHandler = IsVisibleButton;
            }
            folderViewButtons.Add(popupButton);
            folderDetailsView.HeaderView.ComponentHeader.AddButton(popupButton);
        }

        /// <summary>
        /// Visible only for a non-modal state whose folder allows creation and whose folder type
        /// supports adding items in the current vault.
        /// </summary>
        bool IsVisibleButton(IStateDescriptor state) => state != null
                                                        && !state.IsModal
                                                        && state.Folder != null && state.Folder.GetCanCreate()
                                                        && ContentTypeHelper.IsAddItemSupported(currentVault,
                                                                                                state.Folder.GetFolderTypeGUID());

        /// <summary>
        /// Besides deciding visibility, it renames buttons for the folder's content type. For a
        /// folder whose friendly type is "Component", the Add button reads "Add Component", the
        /// tagged popup item reads "Create Component", and canCreateOtherItem becomes true.
        /// canImportLibrary is true when the friendly type is listed in
        /// Constants.ImportLibraryPossibilityForFolders. When the state is not visible, captions
        /// and flags keep their previous values.
        /// </summary>
        bool IsVisibleButtonAddComponentAndPopup(IStateDescriptor state)
        {
            var result = IsVisibleButton(state);
            if (result)
            {
                foreach(var button in folderViewButtons)
                {
                    switch(button)
                    {
                        case HeaderPopupButtonViewModel popupButton:
                            {
                                var component = popupButton.ActionsMenu.FirstOrDefault(t => t.Tag is string
                                                                                       && ((string)t.Tag) ==
                                                                                       AddComponentTag);
                                if(component != null)
                                    component.Header = "Create " +
                                                       ContentTypeHelper.GetFriendlyContentTypeByFolderTypeGuid(
                                                           state.Folder.GetFolderTypeGUID());
                                canCreateOtherItem = state.Folder != null && ContentTypeHelper.GetFriendlyContentTypeByFolderTypeGuid(
                                                                                                    state.Folder.GetFolderTypeGUID()) == "Component";
                                canImportLibrary = Constants.ImportLibraryPossibilityForFolders.Contains(
                                                                                                         ContentTypeHelper.GetFriendlyContentTypeByFolderTypeGuid(
                                                                                                                                                                  state.Folder.GetFolderTypeGUID()));
                                break;
                            }
                        case ButtonDescriptor addComponentButton:
                            {
                                addComponentButton.Caption = "Add " +
                                                             ContentTypeHelper.GetFriendlyContentTypeByFolderTypeGuid(
                                                                                                                       state.Folder.GetFolderTypeGUID());
                                // The changed caption is signalled through the button's own
                                // TriggerEvent.
                                addComponentButton.TriggerEvent(button);
                                break;
                            }
                    }
                }
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Called once during initialization. Every aggregator's completion event and every virtual
        /// folder's update event are routed here. Header buttons of all virtual folders except
        /// DifferencesVersions are added to the folder details header.
        /// </summary>
        private void SubscribeToPlugins()
        {
            if(pluginsManager.PluginsAggregators != null)
            {
                foreach(var pluginsAggregator in pluginsManager.PluginsAggregators)
                {
                    pluginsAggregator.OnFinishExecution += PluginsAggregator_OnFinishExecution;
                }
            }

            if(pluginsManager.PluginsVirtualFolders != null)
            {
                foreach(var plugin in pluginsManager.PluginsVirtualFolders)
                {
                    plugin.OnUpdate += VirtualFolder_OnUpdate;

                    if(plugin.HeaderButtons?.Any() == true)
                    {
                        if (plugin.ID != VirtualFolders.DifferencesVersions.ToString())
                        {
                            foreach (var button in plugin.HeaderButtons)
                            {
                                folderDetailsView.HeaderView.ComponentHeader.AddButton(button);
                            }
                        }
                    }
                }
            }
        }

        #region Initialization - SubCommands

        /// <summary>
        /// Does nothing until the view handle exists. When no vaults are found, it shows the
        /// absent-vault state and remembers it. When vaults appear after that, a non-modal
        /// presenter does a full RefreshAll, and that call re-enters this method on the same
        /// thread; the lock is reentrant. absentVault is already false by then, so the inner call
        /// takes the normal branch. In the normal case the context is rebuilt for the current vault
        /// and the tree is refetched.
        /// </summary>
        private void InitializeVaultsDropDown(object argument = null)
        {
            if(!MainViewModel.IsHandleCreated)
                return;

            lock(lockerInitDropDown)
            {
                var allVaults = VaultManager.Instance.GetAllVaults(true);
                MainViewModel.InitializeVaultsDropDown(allVaults, argument);
                if(allVaults.Any() == false)
                {
                    AbsentVaultsCommand();
                    absentVault = true;
                    return;
                }

                if(absentVault)
                {
                    absentVault = false;
                    if(IsModal == false)
                    {
                        RefreshAll();
                        return;
                    }
                }
                else
                {
                    var forceFetchData = PrepareContextOnVaultChange(new VaultItemSelectedEventArgs());
                    RefreshTreeCommand(savedStateContext, forceFetchData);
                }
            }
        }

        /// <summary>
        /// SelectVault finds no vaults and returns, so the current vault is left as is. Both views
        /// are cleared, and the OnlyTreeRefresh pseudo-selection goes through the vault selection
        /// handler. The tree then shows the sign-in message.
        /// </summary>
        private void AbsentVaultsCommand()
        {
            SelectVault(RefreshVaultActionKind.DefaultRefresh);
            folderDetailsView.ShowEmptyMessage(true);
            revisionDetailsView.ShowEmptyMessage(true);
            TreePresenter.ClearTree();
            var e = new VaultItemSelectedEventArgs { ID = VaultMenuItemOnlyTreeRefresh };
            MainViewModelOnVaultSelectionChange(null, e);
            TreePresenter.ShowMessage("There is no Vault available." + Environment.NewLine +
                                      "Please, sign in or use Vault Administration.", "");
        }

        /// <summary>
        /// Removes the three focus parameters only when all three are set and the focus folder is
        /// not the folder being loaded. That stops a revision focus meant for another folder from
        /// being applied here. A partial set is left untouched.
        /// </summary>
        private void ValidateLoadFolderContext(IULB_Folder folder, IEDM_AsyncContext context)
        {
            var navigationFolderGuid = context.GetParameter("Nav_FocusFolderGUID", "");
            var navigationItemGuid = context.GetParameter("Nav_FocusItemGUID", "");
            var navigationRevisionGuid = context.GetParameter("Nav_FocusRevisionGUID", "");
            if (!string.IsNullOrEmpty(navigationFolderGuid) && !string.IsNullOrEmpty(navigationItemGuid)
                                                            && !string.IsNullOrEmpty(navigationRevisionGuid)
                                                            && navigationFolderGuid != folder.GetGUID())
            {
                context.RemoveParameter("Nav_FocusFolderGUID");
                context.RemoveParameter("Nav_FocusItemGUID");
                context.RemoveParameter("Nav_FocusRevisionGUID");
            }
        }

        /// <summary>
        /// Returns without a vault. The folder is reloaded when it differs from the shown folder,
        /// is null, or a refresh is forced. Force comes from Nav_RefreshFolderDetails in the given
        /// context, or in savedStateContext when no context is given. bool.TryParse overwrites the
        /// flag: a non-empty value that does not parse, such as "yes", turns a caller's true into
        /// false. A folder listed in folderListToForceRefresh is forced once and removed from the
        /// list.
        /// </summary>
        private void LoadFolderCommand(IULB_Folder folder, IEDM_AsyncContext context, 
            bool forceRefreshValue = false)
        {
            var vault = CurrentVault;
            if (vault == null)
                return;
            var userVaultPreferences = userStateManager;
            if (IsModal == false && folder != null)
            {
                userVaultPreferences.Save(vault.GetVaultGUID(), folder.GetGUID());
            }

            MainViewModel.ShowDefaultView();

            var forceRefresh = string.Empty;
            if(context != null)
            {
                forceRefresh = context.GetParameter("Nav_RefreshFolderDetails", "");
            }
            else
            {
                forceRefresh = savedStateContext == null ? String.Empty : savedStateContext.GetParameter("Nav_RefreshFolderDetails", "");
            }

            if (!string.IsNullOrWhiteSpace(forceRefresh))
                bool.TryParse(forceRefresh, out forceRefreshValue);

            var forceRefreshSingleFolder = false;
            forceRefresh = string.Empty;
            if(context != null)
                forceRefresh = context.GetParameter("Nav_ForceRefreshFolder", "");

            if(!string.IsNullOrWhiteSpace(forceRefresh))
                bool.TryParse(forceRefresh, out forceRefreshSingleFolder);

            if(forceRefreshValue == false && folder != null && folderListToForceRefresh.Contains(folder.GetGUID()))
            {
                forceRefreshValue = true;
                folderListToForceRefresh.Remove(folder.GetGUID());
            }

            if(folderDetailsView.CurrentFolder == null || folder == null ||
               folderDetailsView.CurrentFolder.GetGUID() != folder.GetGUID()
               || forceRefreshValue || forceRefreshSingleFolder)
            {
                revisionDetailsView.ShowEmptyMessage(true);
                // The saved context is replaced by the passed context, or by a new one. That
                // becomes the context for this load and for later loads that pass none.
                savedStateContext = context ?? vault.CreateAsyncContext();

                if (forceRefreshValue)
                {
                    // A forced refresh drops the cached folder state for this vault and folder and
                    // marks the context with Nav_ForceRefresh.
                    if (folder != null)
                        FoldersCacheStateManager.RemoveState(vault.GetVaultGUID(), folder.GetGUID());
                    savedStateContext.SetParameter("Nav_ForceRefresh", true.ToString());
                }

                if (forceRefreshSingleFolder)
                    savedStateContext.SetParameter("Nav_ForceRefreshFolder", bool.TrueString);

                var webBrowserId = "";
                // The project web browser check uses currentFolder and currentContext from the
                // last tree selection, not the folder argument.
                if (currentFolder?.GetFolderTypeGUID() == "9A7DAAEA-CA99-43D5-B8B4-FCAB074F82AD")
                    webBrowserId = webBrowserControl.Init(vault, currentFolder, currentContext);

                if (NeedShowWebBrowser(webBrowserId))
                {
                    (MainViewModel ).ShowView(webBrowserControl);
                    webBrowserControl.SetState(webBrowserId, currentFolder);
                }
                else
                {
                    // When no web browser id was produced, settings is an empty dictionary.
                    // Otherwise it comes from GetFolderSettings, which can return null.
                    var settings = string.IsNullOrEmpty(webBrowserId)
                        ? new Dictionary<string, string>()
                        : GetFolderSettings();
                    lock (lockerfolderDetailsView)
                    {
                        TreePresenter.StartLoadingFolder();
                        folderDetailsView.SaveUserDefinedBrowseItemsOptions(savedStateContext);
                        folderDetailsView.SetStatePaging(0, 0, 0, 0);
                        if (folder != null)
                        {
                            ValidateLoadFolderContext(folder, savedStateContext);
                            // A false result means no asynchronous load started, so the tree's
                            // loading state is ended here. Otherwise
                            // FolderDetailsFrame_OnPageChange ends it when the page arrives.
                            if (folderDetailsView.SetState(vault, folder, savedStateContext, settings) == false)
                            {
                                TreePresenter.FinishedLoadingFolder();
                            }
                        }
                    }
                }
            }

            // Runs on every call, including when the folder was not reloaded, so the revision
            // panel and default view always match the current state.
            lock (lockerfolderDetailsView)
            {
                ShowOrHideRevisionDetails();
                folderDetailsView.ActivateDefaultView();
            }
        }

        /// <summary>
        /// Waits through Helpers.ShowDelay(3000), then loads with no context. Force flags therefore
        /// come from savedStateContext and folderListToForceRefresh. It is async void, so
        /// exceptions are not returned to the caller.
        /// </summary>
        private async void LoadFolderWithDelay(IULB_Folder folder)
        {
            await Helpers.ShowDelay(3000);
            LoadFolderCommand(folder, null);
        }

        /// <summary>
        /// Only folders of the project type shown on this page are affected. The web browser is
        /// re-initialized and its state set with the extra true argument. For other folders nothing
        /// happens.
        /// </summary>
        public void OnRevisionsStateChanged()
        {
            if(webBrowserControl == null)
                return;
            var webBrowserId = "";
            if(currentFolder?.GetFolderTypeGUID() == "9A7DAAEA-CA99-43D5-B8B4-FCAB074F82AD")
                webBrowserId = webBrowserControl.Init(CurrentVault, currentFolder, currentContext);

            if(NeedShowWebBrowser(webBrowserId))
            {
                MainViewModel.ShowView(webBrowserControl);
                webBrowserControl.SetState(webBrowserId, currentFolder, true);
            }
        }

        /// <summary>
        /// Returns the web browser's settings only for that same folder type, and null otherwise.
        /// </summary>
        private Dictionary<string, string> GetFolderSettings()
        {
            if(currentFolder != null && currentFolder.GetFolderTypeGUID() == "9A7DAAEA-CA99-43D5-B8B4-FCAB074F82AD")
                return webBrowserControl.SettingOptions;
            return null;
        }

        #endregion

        #region Load Revision

        /// <summary>
        /// While suspended, DoLoadRevision keeps preparing the latest handler but does not start
        /// the timer.
        /// </summary>
        private void TreePresenter_OnSuspendCommands(object sender, EventArgs e)
        {
            if(isLoadRevisionSuspended)
                return;
            isLoadRevisionSuspended = true;
        }

        /// <summary>
        /// On resume, the most recent pending revision load, if any, is attached and started, so it
        /// runs 100 ms later.
        /// </summary>
        private void TreePresenter_OnResumeCommands(object sender, EventArgs e)
        {
            if(!isLoadRevisionSuspended)
                return;
            isLoadRevisionSuspended = false;
            if(lastActionForLoadRevision != null)
            {
                loadRevisionTimer.Stop();
                loadRevisionTimer.Elapsed += lastActionForLoadRevision;
                loadRevisionTimer.Start();
            }
        }

        /// <summary>
        /// Records the notification and publishes the selection before anything else. A non-modal
        /// presenter saves the revision as the last used one. Without an item, the revision view
        /// shows its empty message. The revision is loaded unless the presenter is both modal and
        /// in compact mode.
        /// </summary>
        private void LoadRevisionCommand(Notification e)
        {
            if(CurrentVault == null)
                return;

            lock(lockerLoadRevisionDetails)
            {

                lastSelectedRevisionNotification = e;
                FireSelectionCommand();
                
                var userVaultPreferences = userStateManager;
                if(e.VaultNotification.Item != null)
                {
                    // In this branch Item is non-null but Revision may still be null, so it is
                    // checked before GetGUID is called.
                    if (IsModal == false && e.VaultNotification.Revision != null)
                    {
                            userVaultPreferences.Save(CurrentVault.GetVaultGUID(), "",
                            e.VaultNotification.Revision.GetGUID());
                    }
                }
                else
                { 
                    revisionDetailsView.ShowEmptyMessage(true);
                }

                if(!IsModal || !MainViewModel.IsCompactMode)
                    DoLoadRevision(e);
            }
        }

        /// <summary>
        /// Set and cleared by the tree's suspend and resume events.
        /// </summary>
        private bool isLoadRevisionSuspended;
        /// <summary>
        /// The only handler meant to be attached to loadRevisionTimer. Swapping it keeps a single
        /// pending revision load.
        /// </summary>
        private ElapsedEventHandler lastActionForLoadRevision;

        /// <summary>
        /// Debounces revision loads. Each call stops the timer, detaches the previous handler and
        /// attaches a new one that captures this notification. For three selections 30 ms apart,
        /// only the third loads, about 100 ms after it. The timer fires on a thread-pool thread, so
        /// the load is marshalled through Invoke. A pending modal-open measurement is reported on
        /// the first call and then dropped.
        /// </summary>
        private void DoLoadRevision(Notification e)
        {
            loadRevisionTimer.Stop();
            var currentNotification = e;
            if (lastActionForLoadRevision != null)
                loadRevisionTimer.Elapsed -= lastActionForLoadRevision;
            lastActionForLoadRevision = (obj, args) =>  
                                                {
                                                    loadRevisionTimer.Stop();
                                                    if(isLoadRevisionSuspended)
                                                        return;
                                                    loadRevisionTimer.Elapsed -= lastActionForLoadRevision;
                                                    MainViewModel.Invoke((Action) (() => DoLoadRevisionImpl(currentNotification)));
                                                };
            
            if(modalOpenWatch != null)
            {
                Trace.Debug("{0} VE.ModalOpen. Time elapsed: {1} ms", DateTime.Now, modalOpenWatch.ElapsedMilliseconds);
                AnalyticsMonitorService.TrackFeatureValueAnalytic("VE.ModalOpen",
                                                                          modalOpenWatch.ElapsedMilliseconds);
                modalOpenWatch = null;
            }

            if(isLoadRevisionSuspended)
                return;

            loadRevisionTimer.Elapsed += lastActionForLoadRevision;
            loadRevisionTimer.Start();
        }

        /// <summary>
        /// The content type is taken from the revision, or from the item when the revision has
        /// none. When the context has both Nav_Filtered and Nav_FocusRevisionNode set to "True",
        /// the breadcrumb gets the node path plus the item's HRID and a search history entry is
        /// added. Otherwise a plain revision entry is added. Aspects are looked up and
        /// license-filtered before the view is updated. The revision panel is shown or hidden in
        /// finally, even if this fails.
        /// </summary>
        private void DoLoadRevisionImpl(Notification e)
        {
            try
            {
                var vaultNotification = e.VaultNotification;
                var context = vaultNotification.Context;
                var contentTypeGuid = vaultNotification.Revision?.GetContentTypeGUID() ?? string.Empty;
                if (string.IsNullOrWhiteSpace(contentTypeGuid) && vaultNotification.Item != null)
                    contentTypeGuid = vaultNotification.Item.GetContentTypeGUID();

                if (vaultNotification.Revision != null && context?.GetParameter("Nav_Filtered", string.Empty) == bool.TrueString
                                                       && context?.GetParameter("Nav_FocusRevisionNode", string.Empty) == bool.TrueString)
                {
                    var command = Helpers.GetDxpCommandByRevisionGuid(CurrentVaultId, e.VaultNotification.Revision.GetGUID());
                    MainViewModel.Breadcrumb.Path = TreePresenter.SelectedNodePath() + Path.DirectorySeparatorChar + vaultNotification.Revision.GetItemHRID();
                    historyNavigation.AddSearch(CurrentVaultId, vaultNotification.Revision.GetHRID(), command, contentTypeGuid);
                }
                else
                {
                    historyNavigation.AddRevision(CurrentVaultId, vaultNotification.Revision);
                }

                selectedAspects = FindRelatedAspects(contentTypeGuid);
                selectedAspects = FilterOutUnavailableAspects(contentTypeGuid, selectedAspects);
                revisionDetailsView.SetState(vaultNotification.Vault, vaultNotification.Item,
                                             vaultNotification.Revision, vaultNotification.Parameters);
                revisionDetailsView.UpdateUI(selectedAspects, contentTypeGuid: contentTypeGuid,
                                             vaultNotification: vaultNotification);
            }
            finally
            {
                ShowOrHideRevisionDetails();
            }
        }

        /// <summary>
        /// The revision panel is shown only when the revision details view has at least one aspect.
        /// </summary>
        private void ShowOrHideRevisionDetails()
        {
            if(revisionDetailsView.AnyAspects)
                MainViewModel.FolderView.ShowRevisionDetails();
            else
                MainViewModel.FolderView.HideRevisionDetails();
        }

        #endregion

        #region Refresh, AutoSelection

        /// <summary>
        /// Before initialization finishes, it only records the request, and RefreshAfterInit
        /// replays it. The tree is told to force a fetch, the vault cache is cleared and state
        /// saved to INI before plugins refresh and the vault is reselected. The force-refresh
        /// folder list is then emptied. The drop-down refill at the end drives the tree fetch with
        /// the freshly marked context.
        /// </summary>
        public void RefreshVaultCommand(RefreshVaultActionKind action = RefreshVaultActionKind.DefaultRefresh)
        {
            if(!finishedInitialization)
            {
                refreshVaultOnInitializationFinished = true;
                return;
            }
            refreshVaultOnInitializationFinished = false;
            try
            {
                OperationTrackerService.Current.TrackOperationStart("RefreshVaultOperation");
                TreePresenter.SetForceFetchData();
                VaultManager.Instance.ClearCache(CurrentVault);
                OnSaveToIniRequest?.Invoke(this, EventArgs.Empty);
                pluginsManager.Refresh();
                SelectVault(action);
                if(folderListToForceRefresh != null)
                    folderListToForceRefresh.Clear();

                PrepareContextForRefresh(true);
                InitializeVaultsDropDown(savedStateContext);
                MainViewModel?.Refresh();
            }
            finally
            {
                OperationTrackerService.Current.TrackOperationStop("RefreshVaultOperation");
            }
        }

        /// <summary>
        /// Measures until the next revision load, which reports it as VE.ModalOpen.
        /// </summary>
        public void StartModalShow()
        {
            modalOpenWatch = Stopwatch.StartNew();
        }

        /// <summary>
        /// Clears savedStateContext so the auto-selection builds its own context. A modal presenter
        /// turns off placing in the folder frame. The selection is applied now if the presenter is
        /// ready, otherwise after loading. ApplySelectionCommand sets the stored state back to null
        /// once it runs. Aggregators are filtered for the state's vault; GUIDs are compared
        /// case-insensitively and the vault is looked up only when it differs from the current one.
        /// </summary>
        public void SetAutoselectionCommand(VaultStateEventArg vaultState, string folderTypeFilter, string contentTypeFilter)
        {
            this.vaultState = vaultState;
            folderDetailsFrame.SetContentTypeFilter(contentTypeFilter);
            savedStateContext = null;
            if(IsModal && folderDetailsFrame.GetAllowPlace())
                folderDetailsFrame.SetAllowPlace(false);

            if(finishedInitialization && MainViewModel.IsHandleCreated)
            {
                ApplySelectionCommand(this, EventArgs.Empty);
            }
            else
            {
                applySelectionOnFinishLoad = true;
            }

            var vault = CurrentVault;
            if(!string.IsNullOrWhiteSpace(vaultState?.VaultGUID))
            {
                if(!string.Equals(vault?.GetVaultGUID(), vaultState.VaultGUID, StringComparison.OrdinalIgnoreCase))
                {
                    vault = VaultManager.Instance.GetVault(vaultState.VaultGUID);
                }
            }

            FilterPluginAggregatorsContent(vault);
        }

        public void MoveFolders(object sender, MoveFoldersEventArgs moveFoldersEventArgs)
        {
            if (TreePresenter != null)
                TreePresenter.MoveNodes(moveFoldersEventArgs);
        }

        /// <summary>
        /// Queues the panels for when the view is shown and applies them to the tree now.
        /// </summary>
        public void SetVisiblePanels(TVaultExplorerPanelsSet panels)
        {
            MainViewModel?.QueueActionOnShow(panels);
            ApplyPanelsToTree(panels);
        }

        #endregion

        #region Common Actions

        /// <summary>
        /// With an active tab plugin, it builds a new Select notification from that plugin's item
        /// and revision, with no folder. Otherwise it returns the last published selection, which
        /// is null before any selection.
        /// </summary>
        public VaultSelectionEventArgs GetCurrentSelection()
        {
            var tabPlugin = MainViewModel.GetCurrentTabPlugin();
            if (tabPlugin != null)
            {
                var selectedItemRevision =
                    NotificationManager.Instance.CreateNotification(NotificationTypes.Select);
                selectedItemRevision.VaultNotification.Item = tabPlugin.GetSelectedItem(Name);
                selectedItemRevision.VaultNotification.Revision = tabPlugin.GetSelectedRevision(Name);

                return new VaultSelectionEventArgs
                    {
                        SelectedFolder = null,
                        SelectedRevisionNotification = selectedItemRevision
                    };
            }

            return lastSelectionArgument;
        }

        /// <summary>
        /// Reloads the selected tree folder with a forced refresh.
        /// </summary>
        public void RefreshCurrentFolder()
        {
            TreePresenterSelectionChangedImpl(true);
        }

        public void DeleteFolder(IULB_Folder folder)
        {
            if (folder != null)
                TreePresenter.RemoveFolder(folder);
        }

        public void NotifyItemsDeleted(List<string> itemGuids)
        {
            folderDetailsView?.NotifyItemsDeleted(itemGuids);
            revisionDetailsView?.NotifyItemsDeleted(itemGuids);
        }

        /// <summary>
        /// The whole navigation command text is passed as the path to the SearchResult aggregator.
        /// The result of the first match is returned; without one the result is false.
        /// </summary>
        private bool SearchNavigate(string path)
        {
            if(pluginsManager.PluginsAggregators != null)
            {
                foreach(var pluginsAggregator in pluginsManager.PluginsAggregators)
                {
                    if(pluginsAggregator.ID == VirtualFolders.SearchResult.ToString())
                    {
                        return pluginsAggregator.SetState(CurrentVault,
                                                          new NavigationPathArg {Path = path}, this.Name);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Tried in a fixed order: revision GUID, folder GUID, folder path, project GUID. A failed
        /// lookup falls through to the next key. For example, with RevisionGUID and FolderGUID both
        /// present and the revision not found, the folder is selected instead. Each success shows
        /// the Folders tab.
        /// </summary>
        private bool NavigateToFolders(Dictionary<string, string> args)
        {
            string target;
            if (args.TryGetValue(NavigateRevisionGuid, out target) && NavigateToRevisionByGuid(args, target))
            {
                MainViewModel.ShowTab(PluginNameFolders);
                return true;
            }

            if(args.TryGetValue(NavigateFolderGuid, out target) && NavigateToFolderByGuid(args, target))
            {
                MainViewModel.ShowTab(PluginNameFolders);
                return true;
            }

            if(args.TryGetValue(NavigateFolderPath, out target) && NavigateToFolderByPath(target))
            {
                MainViewModel.ShowTab(PluginNameFolders);
                return true;
            }

            if(args.TryGetValue(NavigateProjectGuid, out target) && NavigateToProjectByGuid(args, target))
            {
                MainViewModel.ShowTab(PluginNameFolders);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Navigates to the folder that holds the project item. ViewPage is set to ProjectView so
        /// the project details are shown there.
        /// </summary>
        private bool NavigateToProjectByGuid(Dictionary<string, string> args, string projectGuid)
        {
            var item = CurrentVault.ItemByGUID(projectGuid);
            if (item == null)
                return false;
            args[NavigateViewPage] = "ProjectView";
            
            return NavigateToFolderByGuid(args, item.GetFolderGUID());
        }

        private bool NavigateToFolderByPath(string folder)
        {
            var result = TreePresenter.SelectFolderByPath(folder);
            Trace.Trace($"Navigation to folder by path '{folder}' was {(result ? "" : "NOT")} successful.");
            return result;
        }

        /// <summary>
        /// Uses the first revision returned for the GUID. Project details are turned off, and the
        /// revision is reached through a filtered auto-selection of its folder, item and revision.
        /// </summary>
        private bool NavigateToRevisionByGuid(Dictionary<string, string> args, string guid)
        {
            var arg = CurrentVault.GetItemRevisionsByGUID(guid, new TEDMS_VaultFlagSet(new TEDMS_VaultFlag[1]), null, null);
            if(arg.GetResult().GetSuccess())
            {
                var itemRevision = arg.GetFirstItemRevision();
                if(itemRevision != null)
                {
                    webBrowserControl.ShowProjectDetails = false;
                    SetAutoselectionCommand(new VaultStateEventArg()
                                            {
                                                FocusFolderGUID = itemRevision.GetFolderGUID(),
                                                ItemGUID = itemRevision.GetItemGUID(),
                                                RevisionGUID = itemRevision.GetGUID(),
                                                VaultGUID = CurrentVault.GetVaultGUID(),
                                                Filtered = true,
                                                Wait = false
                                            }, string.Empty, string.Empty);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A ViewPage of ProjectView enables project details before the folder is selected. The
        /// result is whether the tree accepted the selection.
        /// </summary>
        private bool NavigateToFolderByGuid(Dictionary<string, string> args, string guid)
        {
            string forceRefreshArg;
            bool forceRefresh;
            if (args.TryGetValue(NavigateForceRefresh, out forceRefreshArg) 
                && bool.TryParse(forceRefreshArg, out forceRefresh) && forceRefresh)
                CurrentVault.CreateAsyncContext()
                          .SetParameter("Nav_RefreshFolderDetails", true.ToString());

            string viewPage;

            if (args.TryGetValue(NavigateViewPage, out viewPage) && viewPage == "ProjectView")
                webBrowserControl.ShowProjectDetails = true;

            return DoSelectFolder(guid);
        }

        /// <summary>
        /// Returns false when the command text cannot be parsed. Otherwise initialization runs
        /// synchronously if it is still pending. A VaultGUID that differs from the current vault
        /// (case-insensitive) switches vaults through the drop-down. While the tree is missing,
        /// fetching or empty, the command is stored for TreePresenter_OnFinishLoadingTree and false
        /// is returned. After that, dispatch depends on the Plugin argument, and an absent or
        /// unknown plugin returns false. Focus returns to the view on every path after parsing.
        /// </summary>
        public bool NavigateToCommand(string navigationCommandText)
        {
            var args = Helpers.ParseParameters(navigationCommandText);
            if(args == null)
                return false;

            if(!finishedInitialization)
            {
                ProceedInitialization();
            }

            try
            {
                string vaultGuid;
                IEDMS_Vault vault = null;
                if(args.TryGetValue("VaultGUID", out vaultGuid))
                {
                    if((vault = VaultManager.Instance.GetVault(vaultGuid)) != null)
                    {
                        if(CurrentVault == null || !string.Equals(CurrentVault.GetVaultGUID(), vaultGuid, StringComparison.OrdinalIgnoreCase))
                        {
                            savedStateContext = Helpers.GetNavigationParameters(vaultState, vault.CreateAsyncContext());
                            if(!MainViewModel.VaultItemsContains(vault.GetVaultGUID()))
                                InitializeVaultsDropDown(vault.GetVaultGUID());
                            MainViewModel.TriggerVaultSelection(vault.GetVaultGUID(), savedStateContext);
                            CurrentVault = MainViewModel.CurrentVault;
                        }
                    }
                }

                if(CurrentVault == null)
                    return false;

                if(!finishedInitialization || TreePresenter == null || TreePresenter.IsFetchingFolders 
                    || !TreePresenter.TreeView.Nodes.Any())
                {
                    navigateToCommandOnLoadTree = navigationCommandText;
                    Trace.Trace("Scheduled navigation to command: " + navigateToCommandOnLoadTree + " after folders loaded.");
                    return false;
                }

                string plugin;
                if(args.TryGetValue("Plugin", out plugin))
                {
                    if(string.Equals(plugin, PluginNameSearch, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return SearchNavigate(navigationCommandText);
                    }
                    if(string.Equals(plugin, PluginNameFolders, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return NavigateToFolders(args);
                    }
                }

                return false;
            }
            finally
            {
                MainViewModel.Focus();
            }
        }

        /// <summary>
        /// Does nothing before initialization. Clearing both views and starting the fetch happen on
        /// the UI thread. Invoke blocks, so the cursor reset in finally runs after that work.
        /// </summary>
        private void RefreshTreeCommand(IEDM_AsyncContext context = null, bool forceFetchData = false)
        {
            if(finishedInitialization == false)
                return;
            try
            {
                MainViewModel.Invoke((MethodInvoker) (() =>
                                                      {
                                                          System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                                                          folderDetailsView.ShowEmptyMessage(true);
                                                          revisionDetailsView.ShowEmptyMessage(true);
                                                          TreePresenter.BeginFetchFolders(context, forceFetchData);
                                                      }));
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Stores the selection for GetCurrentSelection before raising OnVaultSelectionChanged.
        /// </summary>
        private void FireSelectionCommand()
        {
            lastSelectionArgument = new VaultSelectionEventArgs
                                             {
                                                 SelectedFolder = TreePresenter.SelectedFolder,
                                                 SelectedRevisionNotification =
                                                     lastSelectedRevisionNotification
                                             };
            OnVaultSelectionChanged?.Invoke(this, lastSelectionArgument);
        }

        /// <summary>
        /// Before initialization it returns and keeps applySelectionOnFinishLoad set for a later
        /// attempt. It first resets the tab, clears the folder cache and reselects the current
        /// vault by ID. When the stored state names another vault, that vault is selected with
        /// navigation parameters, or the first vault if it is missing. If there is no list or no
        /// vault at all, a full RefreshAll runs instead, and nothing further happens. Otherwise the
        /// context is rebuilt from the stored state and the tree refetched. The stored state is
        /// cleared in finally.
        /// </summary>
        private void ApplySelectionCommand(object sender, EventArgs e)
        {
            lock(lockerSelection)
            {
                if(finishedInitialization == false) 
                    return;

                applySelectionOnFinishLoad = false;
                try
                {
                    MainViewModel.ShowTab("");
                    folderDetailsView.ClearCache();
                    if(!string.IsNullOrEmpty(CurrentVaultId))
                    {
                        SelectVault(VaultManager.Instance.GetVault(CurrentVaultId));
                    }

                    if(vaultState != null && !string.IsNullOrWhiteSpace(vaultState.VaultGUID))
                    {
                        if((CurrentVault != null && CurrentVault.GetVaultGUID() != vaultState.VaultGUID) ||
                           (CurrentVault == null && !string.IsNullOrEmpty(vaultState.VaultGUID)))
                        {
                            var vaults = VaultManager.Instance.GetAllVaults(true);
                            if(vaults != null)
                            {
                                var vault = vaults.FirstOrDefault(i => i.GetVaultGUID().Equals(vaultState.VaultGUID))
                                                 ?? vaults.FirstOrDefault();
                                if(vault != null)
                                {
                                    savedStateContext = Helpers.GetNavigationParameters(vaultState, vault.CreateAsyncContext());
                                    if(!MainViewModel.VaultItemsContains(vault.GetVaultGUID()))
                                        InitializeVaultsDropDown(vault.GetVaultGUID());
                                    MainViewModel.TriggerVaultSelection(vault.GetVaultGUID(), savedStateContext);
                                }
                                else
                                {
                                    RefreshAll();
                                }
                            }
                            else
                            {
                                RefreshAll();
                            }
                            return;
                        }
                    }

                    if(CurrentVault != null)
                    {
                        savedStateContext = Helpers.GetNavigationParameters(vaultState, CurrentVault.CreateAsyncContext());
                    }
                    if(vaultState != null)
                    {
                        RefreshTreeCommand(savedStateContext, true);
                    }
                }
                finally
                {
                    vaultState = null;
                }
            }
        }

        /// <summary>
        /// Registers visible virtual folders ordered by DisplayPriority. Nothing happens in modal
        /// mode or without a vault.
        /// </summary>
        private void AppendPluginsToTreeCommand()
        {
            if(CurrentVault == null || IsModal)
                return;

            if(pluginsManager.PluginsVirtualFolders != null)
            {
                var virtualFolders = new List<IPluginVirtualFolder>(pluginsManager.PluginsVirtualFolders
                                                                                  .Where(i => i.IsVisible)
                    .OrderBy(i => i.DisplayPriority).ToArray());
                virtualFolders.ForEach(
                    i => TreePresenter.RegisterVirtualFolder(i.DisplayNameTreeNode, i.ID, i.ImageTreeNode, i.DisplayFirst, null));
            }
        }

        /// <summary>
        /// Stores the new folder and context. Any pending revision load is cancelled so a revision
        /// from the previous folder cannot appear after the switch.
        /// </summary>
        private void TreePresenter_OnSelectionChanged(object sender, TreeEventArgs e)
        {
            currentFolder = e.Selection?.FirstOrDefault()?.Tag as IULB_Folder;
            currentContext = e.Context;
            loadRevisionTimer.Stop();
            if(lastActionForLoadRevision != null)
            {
                loadRevisionTimer.Elapsed -= lastActionForLoadRevision;
                lastActionForLoadRevision = null;
            }
            TreePresenterSelectionChangedImpl();
        }

        /// <summary>
        /// Refreshes revisions explorer with selected <see cref="currentFolder"/>.
        /// </summary>
        private void TreePresenterSelectionChangedImpl(bool forceRefresh = false)
        {
            // Publishes the selection and header state even when no folder is selected.
            FireSelectionCommand();

            UpdateHeaderButtonsState();

            if(currentFolder == null)
                return;
            {
                var folderGuid = currentFolder.GetGUID();
                historyNavigation.AddFolder(CurrentVaultId, currentFolder);
                // Virtual folders, apart from the one GUID listed here, are saved as the last
                // folder when non-modal and handled as plugin views. The "Top" node clears both
                // detail views. Aggregators whose ID matches the node show their tab. Real folders
                // go to LoadFolderCommand with the force flag.
                if(EDMS.IsVirtualFolder(currentFolder) && currentFolder.GetGUID() != "ABD8DBAB-2E14-4439-8CBB-43548F1CFB43")
                {

                    if (IsModal == false)
                    {
                        var userVaultPreferences = userStateManager; 
                        userVaultPreferences.Save(CurrentVault.GetVaultGUID(), currentFolder.GetGUID());
                    }
                    if(folderGuid == "Top")
                    {
                        lock (lockerfolderDetailsView)
                        {
                            folderDetailsView.ShowEmptyMessage(true);
                        }
                        revisionDetailsView.ShowEmptyMessage(true);
                        return;
                    }
                    if(pluginsManager.PluginsAggregators != null)
                    {
                        foreach(var pluginsAggregator in pluginsManager.PluginsAggregators)
                        {
                            if(pluginsAggregator.ID == folderGuid)
                            {
                                MainViewModel.ShowTab(pluginsAggregator.DisplayNameTreeNode);
                            }
                        }
                    }

                    ProcessSelectionVirtualFolder(folderGuid);
                }
                else
                    LoadFolderCommand(currentFolder, currentContext, forceRefresh);
            }
        }

        /// <summary>
        /// True only for a non-empty project id, with project details enabled, and no RevisionGUID
        /// in the tree's context. A navigation that targets a revision therefore keeps the folder
        /// list visible.
        /// </summary>
        private bool NeedShowWebBrowser(string projectGuid)
        {
            var revisionGuid = currentContext?.GetParameter(NavigateRevisionGuid, "");
            return !string.IsNullOrEmpty(projectGuid) && webBrowserControl.ShowProjectDetails
                                                      && string.IsNullOrEmpty(revisionGuid);
        }

        /// <summary>
        /// Choosing the ProjectView option initializes the web browser for the current folder and
        /// shows it.
        /// </summary>
        private void FolderDetailsView_OnViewOptionsChanged(object sender, FolderSettingsEventArgs e)
        {
            if(e != null)
            {
                if(e.AspectName == ProjectViewMode.ProjectView.ToString())
                {
                    var webBrowserGuid = webBrowserControl.Init(CurrentVault, currentFolder, currentContext);
                    webBrowserControl.SetState(webBrowserGuid, currentFolder);
                    MainViewModel.ShowView(webBrowserControl);
                }
            }
        }

        /// <summary>
        /// When project details are hidden, the folder list is reloaded with a forced refresh. The
        /// browser's context is used if it has one, otherwise a new context.
        /// </summary>
        private void WebBrowserControlOnVisibilityChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == nameof(IProjectDetailsControl.ShowProjectDetails) &&
               !webBrowserControl.ShowProjectDetails)
            {
                var context = webBrowserControl.Context ?? CurrentVault.CreateAsyncContext();
                context.SetParameter("Nav_RefreshFolderDetails", true.ToString());
                LoadFolderCommand(webBrowserControl.Folder, context);
            }
        }

        /// <summary>
        /// Counts the items left in the folder. At zero, the folder is removed from the tree.
        /// Otherwise it is reselected with Nav_ForceRefresh so the list drops the deleted project.
        /// </summary>
        private void WebBrowserProjectDeleted(IULB_Folder folder)
        {
            if (folder == null)
                return;

            var options = new TEDMS_GetOptionSet();
            var flags = new TEDMS_VaultFlagSet(new TEDMS_VaultFlag[1]);
            var folderGuid = folder.GetGUID();
            var numItemInFolder = CurrentVault.GetFolderItemsCount(folderGuid, "", "", "",
                                                      "", options, flags).GetItemsCount();

            if (numItemInFolder == 0)
                TreePresenter.RemoveFolder(folder);
            else
            {
                var context = CurrentVault.CreateAsyncContext();
                context.SetParameter("Nav_ForceRefresh", true.ToString()); 
                TreePresenter.SelectFolder(folderGuid, context);
            }
        }

        /// <summary>
        /// When the tree cannot add the cloned folder directly, the whole view is refreshed. The
        /// presenter then waits for tree data through WaitForData(10) and selects the folder.
        /// </summary>
        private void WebBrowserProjectCloned(IULB_Folder folder)
        {
            if (folder == null)
                return;

            if (!TreePresenter.AddFolder(folder))
            {
                RefreshAll();
                TreePresenter.WaitForData(10);
                DoSelectFolder(folder.GetGUID());
            }
        }

        /// <summary>
        /// Resets to the default tab before selecting, so the folder is shown in the folders view.
        /// The result is whether the tree accepted the selection.
        /// </summary>
        private bool DoSelectFolder(string folderGuid, IEDM_AsyncContext context = null)
        {
            MainViewModel.ShowTab("");
            return TreePresenter.SelectFolder(folderGuid);
        }

        /// <summary>
        /// The library health node shows its own view. The DifferencesVersions plugin replaces the
        /// main view, and other IPluginVirtualFolderView plugins are hosted inside the folder
        /// details view with their header. A plugin that does not implement that interface leaves
        /// the view unchanged.
        /// </summary>
        private void ProcessSelectionVirtualFolder(string nodeName)
        {
            if (string.Equals(nodeName, LibraryHealthViewModel.LibraryHealthFolderId))
            {
                MainViewModel.ShowView(libraryHealth);
                libraryHealth.Show(CurrentVault);
                return;
            }
            if(pluginsManager.PluginsVirtualFolders != null)
            {
                var selectedPlugin = pluginsManager.PluginsVirtualFolders.OfType<IPluginVirtualFolderView>()
                                                   .FirstOrDefault(i => i.ID == nodeName);
                if(selectedPlugin != null)
                {
                    if(nodeName == VirtualFolders.DifferencesVersions.ToString())
                    {
                        MainViewModel.ShowView(selectedPlugin);
                        selectedPlugin.SetState(CurrentVault);
                    }
                    else
                    {
                        MainViewModel.ShowDefaultView();
                        lock (lockerfolderDetailsView)
                        {
                            folderDetailsView.SetPlugin(selectedPlugin);
                            MainViewModel.ShowViewHeader(selectedPlugin as IViewWithHeaderPanel);
                        }

                        selectedPlugin.SetState(CurrentVault);
                    }
                }
            }
        }

        /// <summary>
        /// Ignores blank IDs and re-selection of the current vault GUID without an argument. An ID
        /// equal to the current vault but carrying a context argument still reselects and merges
        /// that context. RefreshAll and Administration return straight away. Any other ID saves INI
        /// state and selects the matching vault, or null when none matches. The tree is then
        /// refetched with the rebuilt context.
        /// </summary>
        private void MainViewModelOnVaultSelectionChange(object sender, VaultItemSelectedEventArgs e)
        {
            lock(lockerSelection)
            {
                if (string.IsNullOrWhiteSpace(e.ID) || (Helpers.IsGuid(e.ID) && e.ID.Equals(CurrentVaultId) && e.Argument == null))
                    return;
                switch(e.ID)
                {
                    case VaultMenuItemRefreshAll:
                        RefreshAll();
                        return;
                    case VaultMenuItemAdministration:
                        EDP.Utils.GetVaultManager().ConfigureInstalledVaults();
                        return;
                    default:
                        var vaults = VaultManager.Instance.GetAllVaults(false);
                        if (vaults != null)
                        {
                            var item = vaults.FirstOrDefault(i => i.GetVaultGUID().Equals(e.ID));
                            OnSaveToIniRequest?.Invoke(this, EventArgs.Empty);
                            SelectVault(item);
                        }
                        break;
                }
                var forceFetchData = PrepareContextOnVaultChange(e);
                RefreshTreeCommand(savedStateContext, forceFetchData);
            }
        }

        private void TreePresenter_OnAppendPluginsToTree(object sender, EventArgs e)
        {
            AppendPluginsToTreeCommand();
        }

        /// <summary>
        /// In modal mode, the node with this GUID is removed and panels are reapplied. A pending
        /// auto-selection is then applied. A deferred navigation command is posted through the
        /// message router instead of being called directly, and is cleared afterwards.
        /// </summary>
        private void TreePresenter_OnFinishLoadingTree(object sender, EventArgs e)
        {
            if (IsModal)
            {
                TreePresenter.RemoveTreeNode("ABD8DBAB-2E14-4439-8CBB-43548F1CFB43", true);
                ApplyPanelsToTree(currentVisiblePanels);
            }

            if (applySelectionOnFinishLoad)
                ApplySelectionCommand(this, EventArgs.Empty);

            if(!string.IsNullOrWhiteSpace(navigateToCommandOnLoadTree) && TreePresenter.TreeView.Nodes.Any())
            {
                System.Diagnostics.Trace.TraceInformation("Navigation on finish loading tree...");
                DXP.Utils.MessageRouterPostCommandToModule("VaultExplorer:Navigate", 
                                                                                      ref navigateToCommandOnLoadTree, null);
                navigateToCommandOnLoadTree = null;
            }
        }

        private void TreePresenter_OnShowDefaultView(object sender, EventArgs e)
        {
            if (MainViewModel != null)
                MainViewModel.ShowDefaultView();
        }

        /// <summary>
        /// A visible plugin refreshes its tree node and may select it. A hidden plugin's node is
        /// removed. Updates are ignored without a vault.
        /// </summary>
        private void VirtualFolder_OnUpdate(object sender, VirtualFolderUpdateEventArgs e)
        {
            var plugin = sender as IPluginVirtualFolder;
            if (plugin == null || CurrentVault == null)
                return;

            if (plugin.IsVisible)
            {
                TreePresenter.RefreshTreeNode(plugin);

                if (e.SelectVirtualFolder)
                    DoSelectFolder(plugin.ID);
            }
            else
                TreePresenter.RemoveTreeNode(plugin.ID);
        }

        /// <summary>
        /// Only results addressed to this presenter's Name are handled. The aggregator's tab is
        /// shown and a virtual folder is registered when it has a display name. A search result
        /// with a URL also updates the breadcrumb and adds a search history entry.
        /// </summary>
        private void PluginsAggregator_OnFinishExecution(object sender, ResultsEventArgs e)
        {
            lock(lockPluginFinishExecution)
            {
                if(CurrentVault == null || e.Id != Name)
                    return;
                var viewAggregator = sender as IAggregatorPlugin;
                if(viewAggregator == null)
                    return;
                
                MainViewModel.ShowTab(viewAggregator.DisplayNameTreeNode);
                if(!string.IsNullOrWhiteSpace(viewAggregator.DisplayNameTreeNode))
                    TreePresenter.RegisterVirtualFolder(viewAggregator.DisplayNameTreeNode, viewAggregator.ID, viewAggregator.ImageVirtualFolder, false, null); 
                if(viewAggregator.ID == VirtualFolders.SearchResult.ToString())
                {
                    var searchParameters = e.Result as AdvancedSearchParameters;
                    if(!string.IsNullOrEmpty(searchParameters?.SearchUrl))
                    {
                        MainViewModel.Breadcrumb.Path = searchParameters.SearchFilter;
                        historyNavigation.AddSearch(CurrentVaultId, searchParameters.Id, searchParameters.SearchUrl, null);
                    }
                }
            }
        }

        #region Create and Edit Item

        /// <summary>
        /// Null when the global design data does not implement the popup interface.
        /// CreateAndEditItem then skips the dialog but still refreshes.
        /// </summary>
        private IEDesignData_VaultAspectItemsPopup EDesignDataPopup()
        {
            return GlobalVars.EDesignData as IEDesignData_VaultAspectItemsPopup;
        }

        /// <summary>
        /// The new item's content type is derived from the current folder's type.
        /// </summary>
        private void FolderDetailsView_OnAddComponentClick(object sender, EventArgs eventArgs)
        {
            if (CurrentVault == null || folderDetailsView == null || currentFolder == null)
                return;

            CreateAndEditItem(ContentTypeHelper.ContentTypeGuidByFolderTypeGuid(currentFolder.GetFolderTypeGUID()));
        }

        /// <summary>
        /// When the mapped content type equals the GUID listed here, an empty content type is
        /// passed instead.
        /// </summary>
        private void FolderDetailsView_OnAddItemClick()
        {
            if (currentFolder == null)
                return;

            var contentType = ContentTypeHelper.ContentTypeGuidByFolderTypeGuid(currentFolder.GetFolderTypeGUID());
            if (contentType == "CB3C11C4-E317-11DF-B822-12313F0024A2")
            {
                contentType = string.Empty;
            }
            CreateAndEditItem(contentType);

        }

        /// <summary>
        /// Requires a vault, folder details view and current folder. After the create/edit popup,
        /// the folder is reloaded with a forced refresh.
        /// </summary>
        void CreateAndEditItem(string contentTypeGuid = "")
        {
            if (CurrentVault == null || folderDetailsView == null || currentFolder == null)
                return;

            EDesignDataPopup()?.CreateAndEditItem(CurrentVault, currentFolder, contentTypeGuid, folderDetailsFrame);
            RefreshCurrentFolder();
        } 

        #endregion

        /// <summary>
        /// Only the first chosen library file is used. Its path and the current folder's GUID are
        /// sent as a pipe-separated MigrateCurrentLibrary command.
        /// </summary>
        private void FolderDetailsView_OnImportLibraryItemClick()
        {
            if (currentFolder == null)
                return;
            if (LibraryHelper.TryToChooseLibrary(LibraryHelper.SupportedLibraryFileExtensions.ToArray(), false, string.Empty, out var libraryPaths) && libraryPaths.Length > 0)
            {
                var libraryPath = libraryPaths[0];
                var command = $@"Server=LibraryMigrator|Command=MigrateCurrentLibrary|LibraryPath={libraryPath}|FolderGUID={currentFolder.GetGUID()}";
                DXP.Utils.MessageRouterSendCommandToModule("LibraryMigrator:MigrateCurrentLibrary", ref command, null);
            }
        }

        /// <summary>
        /// Builds a new context with the saved browse options and the page delta. If SetState
        /// starts no load, the tree's loading state ends here; otherwise
        /// FolderDetailsFrame_OnPageChange ends it.
        /// </summary>
        private void FolderDetailsView_OnPageChange(object sender, PagingEventArgs e)
        {
            TreePresenter.StartLoadingFolder();

            if(CurrentVault == null || folderDetailsView == null)
                return;

            lock(lockLoadingPage)
            {
                var context = CurrentVault.CreateAsyncContext();
                folderDetailsView.SaveUserDefinedBrowseItemsOptions(context);
                context.SetParameter("Nav_DeltaPage", e.DeltaPage.ToString());
                if (folderDetailsView.SetState(CurrentVault, currentFolder, context) == false)
                {
                    TreePresenter.FinishedLoadingFolder();
                }
            }
        }

        private void TreePresenter_OnEmptyAction(object sender, EventArgs e)
        {
            menuFolderProperties.CommandAddTopFolderBase(string.Empty, CurrentVault);
        }

        /// <summary>
        /// Converts the notification into the same event arguments the frame event uses, so both
        /// sources share OnAddFolderListToForceRefresh.
        /// </summary>
        private void HandleAddFolderListToForceRefresh(Notification e)
        {
            if (e is NotificationAddFolderListToForceRefresh)
                OnAddFolderListToForceRefresh(this, new AddFolderListToForceRefreshEventArgs
                {
                    SelectedItem = (e as NotificationAddFolderListToForceRefresh).IVEN_Instance
                });
        }

        /// <summary>
        /// Notifications are dropped before the view handle exists, while disabled, or while a
        /// plugin is current. A Select ends the tree's loading state and loads the revision. Every
        /// notification that passes the first check is then forwarded to the view model.
        /// </summary>
        private void NotificationObserver_OnNotificationReceive(object sender, Notification e)
        {
            if (!MainViewModel.IsHandleCreated || IsDisabled || MainViewModel.GetCurrentPlugin() != null)
                return;

            switch (e.Type)
            {
                case NotificationTypes.AddFolderListToForceRefresh:
                    HandleAddFolderListToForceRefresh(e);
                    break;
                case NotificationTypes.Select:
                    TreePresenter.FinishedLoadingFolder();
                    LoadRevisionCommand(e);
                    break;
                case NotificationTypes.Refresh:
                case NotificationTypes.TopLevel:
                case NotificationTypes.CheckedOut:
                    break;
            }

            MainViewModel.NotifyFromVault(e);
        }

        private void DelphiNotificationManager_OnEmptyView(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds the context menu for the clicked selection and focused node and shows it at the
        /// cursor. The time taken is reported as VE.FolderContextMenu.
        /// </summary>
        private void TreePresenter_OnRightClick(object sender, TreeEventArgs e)
        {
            if(menuFolderProperties != null)
            {
                var watch = Stopwatch.StartNew();
                try
                {
                    menuFolderProperties.Initialize(e.Selection, TreePresenter.TreeView.FocusedNode, CurrentVault, IsModal);
                    menuFolderProperties.Show(System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y);
                }
                finally
                {
                    watch.Stop();
                    AnalyticsMonitorService.TrackFeatureValueAnalytic("VE.FolderContextMenu",
                                                                              watch.ElapsedMilliseconds);
                }
            }
        }

        /// <summary>
        /// Logs a navigation failure and rethrows it unchanged.
        /// </summary>
        private void HistoryNavigation_OnHistorySelection(object sender, HistorySelectionEventArgs e)
        {
            try
            {
                NavigateToCommand(e.DxpCommand);
            }
            catch(Exception ex)
            {
                Trace.Debug(ex);
                throw;
            }
        }

        #endregion

        #region Selections

        /// <summary>
        /// Content vaults are dropped when content is not accessible. ContentAccessibilityChanged
        /// picks the first content vault; any other action prefers the first enterprise vault, then
        /// the first content vault. For example, with an enterprise vault A and a content vault B,
        /// and content inaccessible, A is chosen. With no candidate of either kind the choice is
        /// null, and that is applied if a vault is current. The vault is switched only when the
        /// choice differs from CurrentVault.
        /// </summary>
        private void SelectVault(RefreshVaultActionKind action)
        {
            var vaults = VaultManager.Instance.GetAllVaults(true);
            if(vaults == null || !vaults.Any())
                return;

            if(!VaultManager.Instance.IsContentVaultAccessible)
                vaults = vaults.Where(x => !VaultManager.CheckIsContentVault(x)).ToList();

            if(!vaults.Any())
                return;

            var selectedVault = action == RefreshVaultActionKind.ContentAccessibilityChanged
                                    ? vaults.FirstOrDefault(VaultManager.CheckIsContentVault)
                                    : vaults.FirstOrDefault(EDMS.IsVaultEnterprise) ?? vaults.FirstOrDefault(VaultManager.CheckIsContentVault);
            if(CurrentVault != selectedVault)
                SelectVault(selectedVault);
        }

        /// <summary>
        /// Saves the outgoing vault's history and breadcrumb history, switches vaults, then
        /// restores the incoming vault's saved history, if any. Switching from A to B and back to A
        /// restores A's history. INI state is loaded for the new vault, and a context is created
        /// only when none is saved. Tree, view model, header buttons and aggregators are updated.
        /// Virtual folders get a TopLevel notification, which is sent only when a vault is now
        /// selected; with no vault the default view is shown.
        /// </summary>
        private void SelectVault(IEDMS_Vault selectedVault)
        {
            MainViewModel.Breadcrumb.Path = "";
            var vaultId = CurrentVault?.GetVaultGUID();
            if(!string.IsNullOrEmpty(vaultId))
            {
                NavigationHistoryInfo historyInfo;
                lock(navigationHistory)
                {
                    if(!navigationHistory.TryGetValue(vaultId, out historyInfo))
                        navigationHistory[vaultId] = historyInfo = new NavigationHistoryInfo() {VaultID = vaultId};
                }
                historyInfo.History = historyNavigation.GetHistory();
                historyInfo.BreadCrumbHistory = MainViewModel.Breadcrumb.History;
            }

            MainViewModel.ClearHistoryNavigation();
            CurrentVault = selectedVault;
            vaultId = selectedVault?.GetVaultGUID();
            if(!string.IsNullOrEmpty(vaultId))
            {
                OnLoadFromIniRequest(this, EventArgs.Empty);
                NavigationHistoryInfo historyInfo;
                lock(navigationHistory)
                {
                    navigationHistory.TryGetValue(vaultId, out historyInfo);
                }
                if(historyInfo != null)
                {
                    historyNavigation.SetHistory(historyInfo.History);
                    MainViewModel.Breadcrumb.History = historyInfo.BreadCrumbHistory;
                }
                if(savedStateContext == null)
                {
                    savedStateContext = selectedVault.CreateAsyncContext();
                }
            }
            if(TreePresenter != null && MainViewModel != null)
            {
                TreePresenter.CurrentVault = selectedVault;
                MainViewModel.CurrentVault = selectedVault;
                lock(lockerfolderDetailsView)
                {
                    UpdateHeaderButtonsState();
                }
            }
            FilterPluginAggregatorsContent(selectedVault);
            var initializeState = NotificationManager.Instance.CreateNotification(NotificationTypes.TopLevel);

            if(!IsModal && pluginsManager.PluginsVirtualFolders != null)
            {
                foreach(var plugin in pluginsManager.PluginsVirtualFolders)
                {
                    plugin.SetState(selectedVault, initializeState);
                }
            }

            if(CurrentVault != null)
                NotificationManager.Instance.SendNotification(initializeState);
            else
            {
                MainViewModel.ShowDefaultView();
            }
        }

        /// <summary>
        /// The &amp;&amp; binds tighter than ||. It returns when the handle is missing and no vault
        /// is known, or when there are no aggregators. It also returns when a panel set is known
        /// and lacks the plugin toolbar. Otherwise each aggregator gets the folder frame's content
        /// type filter for this presenter.
        /// </summary>
        private void FilterPluginAggregatorsContent(IEDMS_Vault vault = null)
        {
            vault = vault ?? CurrentVault;
            if(!MainViewModel.IsHandleCreated && vault == null || pluginsManager?.PluginsAggregators == null)
                return;

            if(currentVisiblePanels != null &&
               !currentVisiblePanels.Contains(TVaultExplorerPanels.veptPluginSpecificToolbar))
            {
                return;
            }

            var frame = new ContentTypeFilterArg(folderDetailsFrame.GetContentTypeFilter());
            foreach(var pluginsAggregator in pluginsManager.PluginsAggregators)
            {
                pluginsAggregator.SetState(vault, frame, Name);
            }
        }

        #endregion

        #region MainControlActions

        private void MainViewModelOnMoveFolders(object sender, MoveFoldersEventArgs e)
        {
            OnMoveFolders?.Invoke(sender, e);
        }

        private void MainViewModelOnViewAction(IAggregatorPlugin plugin, ViewActionArg arg)
        {
            plugin.SetState(CurrentVault, arg, Name);
        }

        /// <summary>
        /// With no plugin, the breadcrumb returns to the selected tree node's path. Otherwise the
        /// plugin is reset with an empty navigation path.
        /// </summary>
        public void MainViewModelOnSwitchPlugin(IAggregatorPlugin plugin)
        {
            if (plugin == null)
            {
                (MainViewModel).Breadcrumb.Path = TreePresenter.SelectedNodePath();
            }
            else
            {
                plugin.SetState(CurrentVault, new NavigationPathArg(), Name);
            }
        }

        private void MainViewModelOnRefreshRequest(object sender, EventArgs e)
        {
            RefreshVaultCommand();
        }

        #endregion

        /// <summary>
        /// Ends the tree's loading state when a page of results arrives. The paging display then
        /// uses the view's default page size and the counts from the event.
        /// </summary>
        private void FolderDetailsFrame_OnPageChange(object sender, PagingEventArgs e)
        {
            lock(lockerfolderDetailsView)
            {
                TreePresenter.FinishedLoadingFolder();
                if(folderDetailsView == null)
                    return;
                folderDetailsView.SetStatePaging(e.CurrentPage, folderDetailsView.DefaultPageSize, e.TotalItemsCount,
                                                 e.CurrentPageAmountItems);
            }
        }

        /// <summary>
        /// A virtual current folder, or any virtual folder among those affected, only triggers a
        /// RefreshApprovalRequests notification. When the current real folder is among them, every
        /// affected folder is queued for a forced refresh and the current one reloads after the
        /// delay. Affected folders that do not include the current one cause nothing.
        /// </summary>
        void OnAddFolderListToForceRefresh(object sender, AddFolderListToForceRefreshEventArgs e)
        {
            if(currentFolder == null)
                return;

            if(e.SelectedItem != null)
            {
                if(EDMS.IsVirtualFolder(currentFolder))
                    SendRefreshApprovalRequestsNotification();
                else
                {
                    var folderList = new ADWideStrings();
                    e.SelectedItem.AddFoldersToList(folderList);

                    if(Enumerable.Range(0, folderList.GetCount()).Select(folderList.GetItem).Any(EDMS.IsVirtualFolderID))
                    {
                        SendRefreshApprovalRequestsNotification();
                    }
                    else if(folderList.Contains(currentFolder.GetGUID()))
                    {
                        e.SelectedItem.AddFoldersToList(folderListToForceRefresh);
                        LoadFolderWithDelay(currentFolder);
                    }
                }
            }
        }

        /// <summary>
        /// Sent as a Refresh notification with the RefreshApprovalRequests command.
        /// </summary>
        private void SendRefreshApprovalRequestsNotification()
        {
            var initializeState = NotificationManager.Instance.CreateNotification(NotificationTypes.Refresh);
            initializeState.Command = "RefreshApprovalRequests";
            NotificationManager.Instance.SendNotification(initializeState);
        }

        private void _menuFolderProperties_OnRefreshVault(object sender, EventArgs e)
        {
            RefreshVaultCommand();
        }

        private void MenuFolderPropertiesOnRefreshLibraryHealthClick(object sender, EventArgs e)
        {
            libraryHealth.RefreshView();
        }

        #region Context Objects

        /// <summary>
        /// The frames ask the presenter for data through these events, and each answer is written
        /// back onto the sending frame.
        /// </summary>
        private void FolderDetailsFrame_OnGetBrowseData(object sender, EventArgs e)
        {
            ((FolderDetailsFrame) sender).BrowseItemsOptionSet = BrowseItemsOptions;
        }

        /// <summary>
        /// The answer comes from the active tab plugin when there is one, otherwise from the folder
        /// details view. The same rule applies to the three handlers below.
        /// </summary>
        private void FolderDetailsFrame_OnGetSelectedRevision(object sender, EventArgs e)
        {
            var tabPlugin = MainViewModel.GetCurrentTabPlugin();
            IULB_ItemRevision result = null;
            if (tabPlugin == null)
                result = folderDetailsView.GetSelectedRevision;
            else
                result = tabPlugin.GetSelectedRevision(this.Name);

            ((FolderDetailsFrame) sender).SelectedRevision = result;
        }

        private void FolderDetailsFrame_OnGetSelectedItemRevisions(object sender, EventArgs e)
        {
            var tabPlugin = MainViewModel.GetCurrentTabPlugin();
            IInterfaceList result = null;
            if (tabPlugin == null)
                result = folderDetailsView.GetSelectedRevisions;
            else
                result = tabPlugin.GetSelectedRevisions(this.Name);

            ((FolderDetailsFrame) sender).SelectedItemRevisions = result;
        }

        private void FolderDetailsFrame_OnGetSelectedItem(object sender, EventArgs e)
        {
            var tabPlugin = MainViewModel.GetCurrentTabPlugin();
            IULB_Item result = null;
            if (tabPlugin == null)
                result = folderDetailsView.GetSelectedItem;
            else
                result = tabPlugin.GetSelectedItem(this.Name);

            ((FolderDetailsFrame) sender).SelectedItem = result;
        }

        private void FolderDetailsFrame_OnGetSelectedItems(object sender, EventArgs e)
        {
            var tabPlugin = MainViewModel.GetCurrentTabPlugin();
            IInterfaceList result = null;
            if (tabPlugin == null)
                result = folderDetailsView.GetSelectedItems;
            else
                result = tabPlugin.GetSelectedItems(this.Name);

            ((FolderDetailsFrame) sender).SelectedItems = result;
        }

        #endregion

        #region Context Methods

        /// <summary>
        /// When asked, INI loading runs first and may set the context. A context is created only
        /// when none exists and a vault is known. It is then marked to refresh folder details and,
        /// optionally, to force a data fetch.
        /// </summary>
        private void PrepareContextForRefresh(bool forceFetchData=false, bool loadFromIni = false)
        {
            if (loadFromIni && OnLoadFromIniRequest != null)
                OnLoadFromIniRequest(this, EventArgs.Empty);

            if (savedStateContext == null && CurrentVault != null)
                savedStateContext = CurrentVault.CreateAsyncContext();

            if(savedStateContext != null)
            {
                savedStateContext.SetParameter("Nav_RefreshFolderDetails", true.ToString());
                if(forceFetchData)
                    savedStateContext.SetParameter("Nav_ForceFetchData", true.ToString());
            }
        }

        /// <summary>
        /// Always replaces the saved context with a new one for the current vault, or with null
        /// when there is none. A context passed as the event argument is merged into it. The return
        /// value is the parsed Nav_ForceFetchData, and false when it is missing or there is no
        /// context.
        /// </summary>
        private bool PrepareContextOnVaultChange(VaultItemSelectedEventArgs e)
        {
            var forceFetchData = false;
            if (OnLoadFromIniRequest != null)
                OnLoadFromIniRequest(this, EventArgs.Empty);

            savedStateContext = CurrentVault?.CreateAsyncContext();

            if (e.Argument is IEDM_AsyncContext)
                MergeContexts(e.Argument as IEDM_AsyncContext, savedStateContext);

            if(savedStateContext != null)
                bool.TryParse(savedStateContext.GetParameter("Nav_ForceFetchData", false.ToString()), out forceFetchData);

            return forceFetchData;
        }

        /// <summary>
        /// Copies the source's parameters into the destination. Nothing happens if either is null.
        /// </summary>
        private void MergeContexts(IEDM_AsyncContext contextSource, IEDM_AsyncContext contextDestination)
        {
            if (contextSource != null && contextDestination != null)
                contextSource.MergeInto(contextDestination);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Plugin aspects are requested only when the content type differs, case-insensitively,
        /// from selectedContentType. Otherwise the list is empty.
        /// </summary>
        private List<AspectViewInfo> FindRelatedAspects(string contentTypeGuid)
        {
            var viewInfos = new List<AspectViewInfo>();
            if(!contentTypeGuid.Equals(selectedContentType, StringComparison.InvariantCultureIgnoreCase))
            {
                viewInfos.AddRange(pluginsManager.GetRevisionAspectsDelphi(contentTypeGuid, Name));
            }

            return viewInfos;
        }

        /// <summary>
        /// Keeps only the aspects that the license allows for this vault and content type.
        /// </summary>
        private List<AspectViewInfo> FilterOutUnavailableAspects(string contentTypeGuid,
                                                              List<AspectViewInfo> viewInfos)
        {
            return viewInfos.Where(x => LicenseAccessibility.IsAspectAllowed(x, CurrentVault, contentTypeGuid)).ToList();
        }

        /// <summary>
        /// The top tree node is shown only when the panel set is exactly the Folders panel. The
        /// panels are stored even when the tree is not ready, so initialization can apply them
        /// later.
        /// </summary>
        private void ApplyPanelsToTree(TVaultExplorerPanelsSet panels)
        {
            if(TreePresenter != null && panels != null)
                TreePresenter.ShowTopNode = panels.Count == 1 && panels.First() == TVaultExplorerPanels.veptFolders;
            currentVisiblePanels = panels;
        }

        #endregion

        #region IConfigurable

        /// <summary>
        /// Each vault has two sections: one for navigation state and one, with the "Size" suffix,
        /// for view preferences.
        /// </summary>
        private string GetIniSection(string vaultGuid, bool forSize)
        {
            return VaultManager.Instance.OptionsManager.GetVaultIniSection(
                CLayoutOptionsKey.loViewPresenter, vaultGuid, forSize ? "Size" : string.Empty);
        }

        /// <summary>
        /// Replaces savedStateContext with a fresh context holding the current view state. Only
        /// non-blank parameters are written. View preferences go to the Size section afterwards.
        /// </summary>
        public void SaveToIni(IOptionsWriter writer)
        {
            if(CurrentVault == null)
                return;
            var section = GetIniSection(CurrentVault.GetVaultGUID(), false);
            savedStateContext = CurrentVault.CreateAsyncContext();
            SaveCurrentState(savedStateContext);
            Helpers.PrintContext(savedStateContext, "-- YY SingleVaultPresenter before SaveToIni ");

            for(var i = 0; i < savedStateContext.GetParameterCount(); i++)
            {
                var value = savedStateContext.GetParameterValueAtIndex(i);
                if(!string.IsNullOrWhiteSpace(value))
                {
                    writer.WriteString(section, savedStateContext.GetParameterNameAtIndex(i), value);
                }
            }

            section = GetIniSection(CurrentVault.GetVaultGUID(), true);
            MainViewModel.SavePreferences(writer, section, isDebugPrintIniData);
        }

        public void ActivateAspect(string aspectName)
        {
            revisionDetailsFrame.ShowAspect(aspectName);
        }

        /// <summary>
        /// Collects the revision view state, the browse options and the search aggregator's
        /// settings into the context. Nothing is collected before the folder details view exists.
        /// </summary>
        private void SaveCurrentState(IEDM_AsyncContext context)
        {
            lock(lockerfolderDetailsView)
            {
                if(folderDetailsView == null)
                    return;
                revisionDetailsView.SaveCurrentState(context);
                folderDetailsView.SaveUserDefinedBrowseItemsOptions(context);
                var pluginsAggregator = (PluginsManager.Instance.PluginsAggregators != null)
                                            ? PluginsManager.Instance.PluginsAggregators.FirstOrDefault
                                                  (i => i.ID == VirtualFolders.SearchResult.ToString())
                                            : null;
                if (pluginsAggregator != null)
                    pluginsAggregator.SaveUserDefinedSettings(PresentersNames.SingleVaultPresenter.ToString(), context);
            }
        }

        /// <summary>
        /// Selects a default vault when none is current. Reading is skipped during an
        /// auto-selection so the INI cannot overwrite it. Each key name listed in the section
        /// becomes a context parameter. Nav_Filtered defaults to "False" when the section text does
        /// not contain that name. The resulting context also becomes
        /// UserStateManager.LastSavedState and feeds the browse options and search settings.
        /// </summary>
        public void LoadFromIni(IOptionsReader reader)
        {
            if (reader == null)
                return;

            var vault = CurrentVault;
            if (vault == null)
            {
                SelectVault(RefreshVaultActionKind.DefaultRefresh);
                vault = CurrentVault;
                if (vault == null)
                    return;
            }

            if (IsAutoSelection)
                return;

            var section = GetIniSection(vault.GetVaultGUID(), false);
            savedStateContext = vault.CreateAsyncContext();
            if(savedStateContext == null)
                return;
            var sectionValues = reader.ReadSection(section);

            if(!string.IsNullOrWhiteSpace(sectionValues))
            {
                foreach(var it in sectionValues.Split(new[] {'\r', '\n'}, StringSplitOptions.RemoveEmptyEntries))
                {
                    savedStateContext.SetParameter(it, reader.ReadString(section, it));
                }

                if(sectionValues.IndexOf("Nav_Filtered", StringComparison.InvariantCulture) < 0)
                {
                    savedStateContext.SetParameter("Nav_Filtered", false.ToString());
                }
            }

            section = GetIniSection(vault.GetVaultGUID(), true);
            MainViewModel.LoadPreferences(reader, section, IsModal, isDebugPrintIniData);
            UserStateManager.LastSavedState = savedStateContext;

            folderDetailsView.LoadUserDefinedBrowseItemsOptions(savedStateContext);
            var pluginsAggregator = (PluginsManager.Instance.PluginsAggregators != null)
                                            ? PluginsManager.Instance.PluginsAggregators.FirstOrDefault
                                                  (i => i.ID == VirtualFolders.SearchResult.ToString())
                                            : null;
            if (pluginsAggregator != null)
                pluginsAggregator.LoadUserDefinedSettings(PresentersNames.SingleVaultPresenter.ToString(), savedStateContext);
            Helpers.PrintContext(savedStateContext, "-- YY SingleVaultPresenter after LoadFromIni ");
        }

        #endregion

        public void Dispose()
        {
        }

        /// <summary>
        /// Refills the vault list only after initialization, reusing the saved context as the
        /// argument.
        /// </summary>
        public void RefreshVaultList()
        {
            if(finishedInitialization)
            {
                InitializeVaultsDropDown(savedStateContext);
            }
        }

        public void RefreshItemRevision()
        {
            if(webBrowserControl != null)
            {
                webBrowserControl.ResetView();
            }
        }

        /// <summary>
        /// Fills MEF imports on the view model and on its tree presenter, history navigation and
        /// breadcrumb.
        /// </summary>
        public void OnSatisfyImports()
        {
            compositionService.SatisfyImportsOnce(MainViewModel);
            compositionService.SatisfyImportsOnce(MainViewModel.TreePresenter);
            compositionService.SatisfyImportsOnce(MainViewModel.HistoryNavigation);
            compositionService.SatisfyImportsOnce(MainViewModel.Breadcrumb);
        }

        /// <summary>
        /// Without an explicit state, the current vault, modal flag and folder are used. Nothing
        /// happens when no header view is available.
        /// </summary>
        private void UpdateHeaderButtonsState(IStateDescriptor state = null)
        {
            var headerView = CurrentFolderDetailsHeader;
            if(headerView != null)
            {
                if(state == null)
                {
                    state = new StateDescriptor();
                    state.Vault = CurrentVault;
                    state.IsModal = IsModal;
                    state.Folder = currentFolder;
                }

                headerView.ComponentHeader.UpdateButtons(state);
            }
        }

        /// <summary>
        /// Moves the view-options subscription to the new view's header. When the new view has
        /// neither kind of header, CurrentFolderDetailsHeader falls back to the folder details
        /// view's header for button updates.
        /// </summary>
        private void OnFolderViewChanged(IView view)
        {
            if (currentFolderDetailsHeader != null)
                currentFolderDetailsHeader.Settings.OnViewChanged -= FolderDetailsView_OnViewOptionsChanged;

            currentFolderDetailsHeaderOwner = view as IFolderDetailsHeaderViewOwner;
            currentFolderDetailsHeader = currentFolderDetailsHeaderOwner?.HeaderView
                                         ?? (view as IViewWithHeaderPanel)?.HeaderView as IFolderDetailsHeaderView;

            if (currentFolderDetailsHeader != null)
                currentFolderDetailsHeader.Settings.OnViewChanged += FolderDetailsView_OnViewOptionsChanged;

            UpdateHeaderButtonsState();
        }

        /// <summary>
        /// Per-vault snapshot that SelectVault uses to restore history and breadcrumbs when a vault
        /// is selected again.
        /// </summary>
        class NavigationHistoryInfo
        {
            public string VaultID { get; set; }

            public IList History { get; set; }

            public IList<string> BreadCrumbHistory { get; set; }
        }

    }
}
