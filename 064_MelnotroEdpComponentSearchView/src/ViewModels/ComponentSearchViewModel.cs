/*
 * Drives a component search panel: it follows the category context that the search sources view
 * model makes current and decides whether a special info view replaces the normal results. When
 * the "CategorySelected" event arrives, SetCurrentCategoryContext switches grids, filters and
 * settings to the new context. RefreshAllContexts rebuilds every source and then restores the
 * selected category, the filters and the grid selection. Find-similar mode puts a virtual search
 * source in place and returns to the earlier context on cancel. Options-page notifications turn
 * setting saves off while options load. Commands built in the constructor send user actions to
 * dialogs, the command sender, external processes or refreshes, and the workspace list loads in
 * the background with retries.
 */
using Melnotro.Common.Tasks;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.Controls.Wpf.Resources;
using Melnotro.Controls.Wpf.Settings;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Classes.SystemServices;
using Melnotro.Dxp.Classes.Utils;
using Melnotro.Edp.ComponentSearch.ClientWrapper;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.ComponentSearch.Interfaces.Settings;
using Melnotro.Edp.ComponentSearch.View.Dialogs;
using Melnotro.Edp.ComponentSearch.View.Messages;
using Melnotro.Edp.ComponentSearch.View.Utils;
using Melnotro.Edp.ComponentSearch.View.Utils.DragAndDrop;
using Melnotro.Edp.ComponentSearch.View.Utils.HelperObjects;
using Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects;
using Melnotro.Edp.ComponentSearch.View.ViewModels.Filters;
using Melnotro.Edp.ComponentSearch.View.ViewModels.FindSimilarComponents;
using Melnotro.Edp.ComponentSearch.View.ViewModels.Generics;
using Melnotro.Edp.ComponentSearch.View.ViewModels.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.Interfaces.Gui;
using Melnotro.Edp.Search.Common.Interfaces.PartRequest;
using Melnotro.Edp.Search.Common.View.PartRequest.ViewModels.States;
using Melnotro.Edp.Search.Common.View.ViewModels;
using Melnotro.Edp.Search.Common.View.ViewModels.Details;
using Melnotro.Edp.Search.Common.View.Dialogs;
using Melnotro.Edp.Search.Common.View.Services;
using Melnotro.Infrastructure.Extensions;
using Autofac;
using DevExpress.Mvvm;
using EDP;
using Polly;
using Polly.Retry;
using RT_ClientServerInterface;
using IInternalOptions = Melnotro.Edp.ComponentSearch.Interfaces.IInternalOptions;
using Rt_EDMS;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;
using Timer = System.Timers.Timer;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    /// <summary>
    /// The debugger shows the same text as ToString, so an instance is told apart by its search
    /// sources view model.
    /// </summary>
    [DebuggerDisplay("Source:{SearchSourcesViewModel}")]
    public class ComponentSearchViewModel : NotifyPropertyChangedBase, IDialogEventsProvider, ISearchPanelViewModel, IOptionsPageListener
    {
        /// <summary>
        /// RefreshContentWithDelay waits this long, 1500 ms, before it starts a full
        /// RefreshAllContexts.
        /// </summary>
        public static readonly int UpdateDataFromServerIndexDelayMs = 1500;

        /// <summary>
        /// Set in the finally block of a loading attempt that found the workspaces ready, whether
        /// or not that attempt returned any workspaces.
        /// </summary>
        private bool workSpacesLoaded;
        /// <summary>
        /// Stops overlapping loads; it is cleared when an attempt finishes or when every retry has
        /// failed.
        /// </summary>
        private bool workSpacesLoadingStarted;
        private readonly ILifetimeScope scope;
        private readonly IComponentSearchOptionsManager optionsManager;
        private readonly ICommandSender commandSender;
        private readonly IUiDispatcher dispatcher;
        private readonly LocalLibraryManager localLibraryManager;
        private readonly IInternalOptions internalOptions;
        private readonly Lazy<IPartRequestCommandsProvider> partRequestCommandsProvider;
        private readonly Lazy<PartRequestNotCreatedStateViewModel> partRequestNotCreatedStateViewModel;
        private readonly ILogger log;
        /// <summary>
        /// Two ids are made once per instance, and ComponentSearchViewModelId returns one of them
        /// depending on IsFscMode, so filter views disposed by id stay separate for normal and
        /// find-similar searches.
        /// </summary>
        private readonly string componentSearchViewModelId;
        private readonly string fscModeViewModelId;
        private ConfigurableSettings settings;
        private bool inCompactMode;
        /// <summary>
        /// While true, SaveSettings and SaveContextRelatedSettings return at once;
        /// NotifyOptionsLoadingInProgress sets it and NotifyOptionsLoadingIsDone clears it.
        /// </summary>
        private bool isSettingSavingSupressed;
        private LibrariesSettings librariesSettings;
        private bool dialogMode;
        private CategoryContextViewModel currentCategoryContext;
        /// <summary>
        /// Holds the context that was active before the first find-similar search was applied, so
        /// that cancelling can select it again.
        /// </summary>
        private CategoryContextViewModel previousCategoryContext;
        private ComponentsPanelMode mode;
        private bool isGenericsListEmptyAfterReload;
        private bool isDetailsAvailable = true;

        /// <summary>
        /// RefreshAllContexts fills this from the current details view before it rebuilds the
        /// sources.
        /// </summary>
        public IList<GridItemSelectionInfo> ItemSelectionsToRestore { get; set; }

        #region Commands

        public ICommand AddRemoveLibrariesCommand { get; }
        public ICommand RefreshCommand { get; }
        public ICommand LibraryReportCommand { get; }
        /// <summary>
        /// Its action is empty; its CanExecute is true only when PartRequestCommands has at least
        /// one entry, and evaluating that creates the lazy part-request view model and command
        /// provider.
        /// </summary>
        public SimpleCommand SubmitRequestCommand { get; }
        public ICommand LoginCommand { get; }
        public ICommand LibrariesSearchCommand { get; }
        public ICommand FindSimilarComponentsCommand { get; set; }
        public ICommand EditFindSimilarSearchSettingsCommand { get; set; }
        public ICommand CancelFindSimilarSearchCommand { get; set; }
        public ICommand MigrateLibraryCommand { get; }
        public ICommand UseExistingComponentsCommand { get; }
        public ICommand UseCachedDataCommand { get; }
        public ICommand DeleteCachedDataCommand { get; }
        public ICommand ImportLibraryCommand { get; }
        public ICommand DeleteSampleDataCommand { get; }
        public ICommand LearnMoreAboutCachingCommand { get; }
        public ICommand ActivateWorkspaceCommand { get; }
        public ICommand ConnectToWorkspaceCommand { get; }

        #endregion

        public GenericComponentsTileViewModel GenericComponentsTileViewModel { get; }

        public bool IsDetailsAvailable
        {
            // The stored flag is combined with the computed special view type, so setting it to
            // true shows no details while any special view is active;
            // RaiseSpecialOptionsPanelNotifications raises this property for that reason.
            get => isDetailsAvailable && CurrentSpecialViewType == SpecialViewType.None;
            set => Set(ref isDetailsAvailable, value);
        }

        public ComponentsPanelMode Mode
        {
            get => mode;
            set => Set(ref mode, value);
        }

        public bool UseComponentsAdoptionLogic => internalOptions.IsComponentsAdoptionLogicEnabled;

        #region Managed parameters adoption

        /// <summary>
        /// Fetched once per instance; every workspace loading attempt asks this manager whether
        /// workspaces are ready and then reads them from it.
        /// </summary>
        private readonly IEDMS_AFSManager afsManager = EDP.Utils.GetAFSManager();
        private List<WorkspaceInfoViewModel> availableWorkSpaces = new List<WorkspaceInfoViewModel>();
        /// <summary>
        /// Holds the two persisted "do not show" flags, which are read and written through
        /// GetSettingValue, SetSettingValue and SettingValueExists.
        /// </summary>
        private readonly ISettingsManager settingsManager = SettingsService.SettingsFactory.GetSettingsManager("ComponentsPanel", "ComponentsAdoption");

        /// <summary>
        /// Only WorkspaceNotReadyException is retried, at most 20 times with 500 ms between tries,
        /// so a not-ready state is polled for about 20 × 500 ms = 10 seconds over 21 attempts
        /// before the exception reaches RefreshAvailableWorkSpaces.
        /// </summary>
        private readonly AsyncRetryPolicy asyncRetryPolicy =
            Policy.Handle<WorkspaceNotReadyException>().WaitAndRetryAsync(20, retryAttempt => TimeSpan.FromMilliseconds(500));
        public List<WorkspaceInfoViewModel> AvailableWorkSpaces => availableWorkSpaces;

        public bool DoNotShowCachedDataView
        {
            // Read through GetOrCreateSetting with a default of true, so a setting that was never
            // stored reads as true here.
            get => GetSettingValue(nameof(DoNotShowCachedDataView), true);
            set
            {
                SetSettingValue(nameof(DoNotShowCachedDataView), value);
                RaisePropertyChanged(nameof(DoNotShowCachedDataView));
            }
        }

        public bool DoNotShowFirstConnectionView
        {
            get => GetSettingValue(nameof(DoNotShowFirstConnectionView), true);
            set
            {
                SetSettingValue(nameof(DoNotShowFirstConnectionView), value);
                RaisePropertyChanged(nameof(DoNotShowFirstConnectionView));
            }
        }

        /// <summary>
        /// The existence check runs before DoNotShowFirstConnectionView, because that getter
        /// defaults to true and a never-stored setting would otherwise hide the view. The property
        /// pattern at the end is true when MultipleRevisionGuids is null or empty.
        /// </summary>
        public bool IsFirstWorkspaceConnection =>
            UseComponentsAdoptionLogic
            && !firstConnectionViewWasShown
            && (!SettingValueExists(nameof(DoNotShowFirstConnectionView)) || !DoNotShowFirstConnectionView)
            && CurrentCategoryContext != null
            && CurrentCategoryContext.IsManaged
            && CurrentCategoryContext.IsOnline
            && CurrentCategoryContext.CategoryViewModel?.IsAllCategory == true
            && string.IsNullOrEmpty(CurrentCategoryContext.SearchContextViewModel.SearchKeywordFilter.Text)
            && CurrentCategoryContext.SearchContextViewModel.MultipleRevisionGuids is not { Count: > 0 };

        /// <summary>
        /// Computed on every read with no backing field, so the UI only learns of a change when
        /// RaiseSpecialOptionsPanelNotifications raises the property.
        /// </summary>
        public SpecialViewType CurrentSpecialViewType => GetSpecialInfoViewType();

        /// <summary>
        /// Shown only when adoption logic is on and the current context is unmanaged and not a
        /// find-similar virtual source.
        /// </summary>
        public bool ShowUnmanagedFiltersPromotion =>
            UseComponentsAdoptionLogic && CurrentCategoryContext != null && !CurrentCategoryContext.IsManaged && CurrentCategoryContext.SearchSource.Type != SearchSourceType.SimilarSearch;

        public UnmanagedFiltersViewType CurrentUnmanagedFiltersViewType => GetUnmanagedFiltersViewType();

        /// <summary>
        /// These flags last only for the session: once set, the matching special view is not chosen
        /// again by this instance, whatever the persisted setting says.
        /// </summary>
        private bool offlineCachedViewWasShown = false;
        private bool firstConnectionViewWasShown = false;

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the early return happens when a load is
        /// running, or when the list is loaded and non-empty and forceRefresh is false. For
        /// example, a load that finished with an empty list is tried again even without
        /// forceRefresh.
        /// </summary>
        public async void RefreshAvailableWorkSpaces(bool forceRefresh = false)
        {
            if (workSpacesLoadingStarted || workSpacesLoaded && AvailableWorkSpaces.Any() && !forceRefresh)
                return;

            try
            {
                await asyncRetryPolicy.ExecuteAsync(WorkSpacesLoadingAsync);
            }
            catch (WorkspaceNotReadyException)
            {
                // The attempt set the started flag before it threw, and its finally block was
                // never reached, so the flag is cleared here to let a later call start again.
                workSpacesLoadingStarted = false;
                log.Debug("Failed to download the list of workspaces");
            }
        }

        /// <summary>
        /// A single attempt run by the retry policy. The readiness query runs on a worker thread,
        /// and a not-ready answer is thrown so the policy waits and tries again.
        /// </summary>
        private async Task WorkSpacesLoadingAsync()
        {
            workSpacesLoadingStarted = true;

            var isWorkspacesLoaded = await Task.Run(() => afsManager.GetIsWorkspacesLoaded());
            if (!isWorkspacesLoaded)
                throw new WorkspaceNotReadyException();

            try
            {
                // Reading the workspace list and building the item view models happen through the
                // UI dispatcher.
                dispatcher.Invoke(() =>
                {
                    var workSpaces = afsManager.GetWorkspaces().GetEnumerable<IEDMS_UserWorkspaceInfo>().ToList();
                    // The list is replaced only when the server returned workspaces, so an empty
                    // result keeps the previous list.
                    if (workSpaces.Any())
                        availableWorkSpaces = workSpaces.Select(w => new WorkspaceInfoViewModel(w.GetSpaceSubscriptionGuid(), w.GetName(), afsManager)).ToList();
                });
            }
            finally
            {
                // The finally block marks the load complete and notifies bindings even if reading
                // the list throws.
                workSpacesLoaded = true;
                workSpacesLoadingStarted = false;
                OnPropertyChanged(nameof(AvailableWorkSpaces));
            }
        }

        /// <summary>
        /// Dismisses the current special view as if the user had accepted it. Only the
        /// first-connection and offline-info views are handled, each only if it has not been
        /// dismissed yet; any other view type is left alone.
        /// </summary>
        public void SkipAdoptionLogic()
        {
            switch (CurrentSpecialViewType)
            {
                case SpecialViewType.FirstWorkspaceConnection when !firstConnectionViewWasShown:
                    SetUserChoiceIsMadeAndShowData();
                    break;
                case SpecialViewType.OfflineModeInfo when !offlineCachedViewWasShown:
                    SaveCachedDataChoiceAndExit();
                    break;
            }
        }

        private void SetUserChoiceIsMadeAndShowData()
        {
            // When the user ticked "do not show", the settings manager is saved; otherwise false
            // is written into the in-memory setting only. The view is then marked shown, and
            // bindings are told to recompute, including "ShowFilters", which is raised by name.
            if (DoNotShowFirstConnectionView)
                settingsManager.SaveSettings();
            else
                SetSettingValue(nameof(DoNotShowFirstConnectionView), false);

            firstConnectionViewWasShown = true;
            RaiseSpecialOptionsPanelNotifications();
            OnPropertyChanged("ShowFilters");
        }

        private void SaveCachedDataChoiceAndExit()
        {
            // The flag is set before the notifications so that IsOfflineModeWithCachedData returns
            // false when the special view type is recomputed.
            offlineCachedViewWasShown = true;
            if (DoNotShowCachedDataView)
                settingsManager.SaveSettings();
            else
                SetSettingValue(nameof(DoNotShowCachedDataView), false);

            RaiseSpecialOptionsPanelNotifications();
        }

        /// <summary>
        /// Adds up the sizes of both cache managers into one formatted figure for the confirmation
        /// message. On OK each cache is cleared and the current context is refreshed; the finally
        /// block dismisses the offline view even if clearing or refreshing throws. Cancel leaves
        /// everything unchanged.
        /// </summary>
        private async Task ClearCachedData()
        {
            var cacheManageres = GetCacheManagers();
            var totalCachedDataSize = SizeCalculator.GetFormattedSize(cacheManageres.Select(m => m.GetCacheSize()).Sum());

            var cleanCacheDialogResult = MessageBox.Show($"Do you want to clean all cached data for offline use of your server(s)? {Environment.NewLine} {Environment.NewLine}It’ll free {totalCachedDataSize} on your drive, but also will cause a temporary speed impact, since some data will need to be downloaded and cached afresh.", "Clear Cache",
                MessageBoxButton.OKCancel, MessageBoxImage.Information);

            if (cleanCacheDialogResult == MessageBoxResult.OK)
            {
                try
                {
                    cacheManageres.ForEach(m => m.ClearCache());
                    await RefreshCurrentContext();
                }
                finally
                {
                    SaveCachedDataChoiceAndExit();
                }
            }
        }

        /// <summary>
        /// The component search cache and the comment server module are both used as cache
        /// managers; ClearCachedData sums their sizes and clears both.
        /// </summary>
        private List<ICacheManager> GetCacheManagers()
        {
            return new List<ICacheManager>{EDP.Utils.GetComponentSearchCache() as ICacheManager, EDP.Utils.GetCommentServerModule() as ICacheManager};
        }

        /// <summary>
        /// The checks run in priority order: first connection (never in a global library context),
        /// then generic components, empty workspace, empty category and offline cache. For example,
        /// an online managed all-category context with no results meets both the first-connection
        /// and the empty-workspace tests, and first connection wins.
        /// </summary>
        private SpecialViewType GetSpecialInfoViewType()
        {
            if (!IsGlobalLibraryContext && IsFirstWorkspaceConnection)
                return SpecialViewType.FirstWorkspaceConnection;

            if (NeedToShowGenericComponents)
                return SpecialViewType.GenericComponents;

            if (IsEmptyWorkspace())
                return SpecialViewType.EmptyWorkspaceLibrary;

            if (IsEmptyCategory())
                return SpecialViewType.NoDataInCategory;

            if (IsOfflineModeWithCachedData())
                return SpecialViewType.OfflineModeInfo;

            return SpecialViewType.None;
        }

        private UnmanagedFiltersViewType GetUnmanagedFiltersViewType()
        {
            // A connected enterprise vault comes first, so it reports WorkspaceConnected even when
            // the loaded workspace list is empty; otherwise an empty list means no workspace is
            // available.
            if (EDP.Utils.GetDXPServerManager()?.GetEnterpriseVault() != null)
                return UnmanagedFiltersViewType.WorkspaceConnected;

            if (!AvailableWorkSpaces.Any())
                return UnmanagedFiltersViewType.NoWorkspace;

            return UnmanagedFiltersViewType.IsNotConnectedToWorkspace;
        }

        /// <summary>
        /// Applies to the all-category only; IsEmptyCategory is the same test for any other
        /// category. Both require a recursive result count of zero and an empty found-components
        /// list.
        /// </summary>
        private bool IsEmptyWorkspace()
        {
            return UseComponentsAdoptionLogic && currentCategoryContext != null && currentCategoryContext.IsManaged
                   && currentCategoryContext.IsOnline && currentCategoryContext.CategoryViewModel.IsAllCategory
                   && currentCategoryContext.CategoryViewModel.ResultsCountWithSubcategoriesRecursive == 0
                   && currentCategoryContext.SearchContextViewModel.SearchResultViewModel.FoundComponents.Count == 0;
        }

        private bool IsEmptyCategory()
        {
            return UseComponentsAdoptionLogic && currentCategoryContext != null && currentCategoryContext.IsManaged
                   && currentCategoryContext.IsOnline && !currentCategoryContext.CategoryViewModel.IsAllCategory
                   && currentCategoryContext.CategoryViewModel.ResultsCountWithSubcategoriesRecursive == 0
                   && currentCategoryContext.SearchContextViewModel.SearchResultViewModel.FoundComponents.Count == 0;
        }

        /// <summary>
        /// The offline counterpart of the first-connection test: it needs a managed, offline
        /// all-category context, a view not yet dismissed, and a "do not show" setting that is
        /// missing or false.
        /// </summary>
        private bool IsOfflineModeWithCachedData()
        {
            return UseComponentsAdoptionLogic
                   && !offlineCachedViewWasShown
                   && (!SettingValueExists(nameof(DoNotShowCachedDataView)) || !DoNotShowCachedDataView)
                   && currentCategoryContext != null && currentCategoryContext.IsManaged
                   && !currentCategoryContext.IsOnline && CurrentCategoryContext.CategoryViewModel?.IsAllCategory == true;
        }

        private void ImportLibrary()
        {
            // A Windows Forms file dialog limited to the listed library file extensions.
            var dlg = new OpenFileDialog
            {
                Filter = "Library files|*.IntLib;*.SchLib;*.PcbLib;*.DBLib;*.SVNDBLib;"
            };

            var dlgResult = dlg.ShowDialog();
            // Only OK passes the chosen path on to the migrate dialog; any other result does
            // nothing.
            if (dlgResult == System.Windows.Forms.DialogResult.OK)
            {
                commandSender.ShowMigrateLibraryDialog(dlg.FileName);
            }
        }

        private bool CanDeleteSampleData()
        {
            // A missing server manager or user info gives false through the ?. chain compared with
            // true.
            var userIsAdmin = EDP.Utils.GetDXPServerManager()?.GetUserInfo()?.GetIsAdmin() == true;
            return IsOnline && userIsAdmin;
        }

        private bool CanImportLibrary()
        {
            return GetIsEditorsLicenseValue();
        }

        /// <summary>
        /// After the user confirms, the host of the server whose id equals the current source's
        /// guid is looked up and opened with the data cleanup fragment, and the first-connection
        /// choice is recorded. Cancel does nothing.
        /// </summary>
        private void DeleteSampleData()
        {
            var message = $"Delete Components through Web Browser{Environment.NewLine}{Environment.NewLine}You can delete existing components through your Workspace's browser interface, which will open at the Admin-Settings-Data Cleanup page. Choose the required item type(s), then press the Delete button. {Environment.NewLine}{Environment.NewLine}Note – this process can take up to 40 minutes.";

            var caption = "Delete Existing Components";
            var dialogResult = MessageBox.Show(message, caption, MessageBoxButton.OKCancel, MessageBoxImage.Information);
            if (dialogResult == MessageBoxResult.OK)
            {
                var serverId = currentCategoryContext.SearchSource.Guid;
                var serverListManager = EDP.Utils.GetDXPServerManager().GetServersSettings();
                var serverLink = serverListManager.GetServerById(serverId).GetHostName();
                ProcessHelper.SafeStartProcess($"{serverLink}/SettingsManagement#dataCleanup");
                SetUserChoiceIsMadeAndShowData();
            }
        }

        private void LearnMoreAboutCaching()
        {
            ProcessHelper.SafeStartProcess("https://docs.example/server-data-caching");
        }

        private void ActivateWorkSpace()
        {
            ProcessHelper.SafeStartProcess("https://workspace.example/activate-new");
        }

        private void ConnectToWorkSpace()
        {
            // Asks the server manager to show its login UI, passing an empty string; nothing
            // happens if there is no server manager.
            EDP.Utils.GetDXPServerManager()?.LoginWithUI(string.Empty);
        }

        private void SetSettingValue(string settingName, bool value)
        {
            // The current value is passed when finding or caching the setting. Only the in-memory
            // value is assigned here; nothing in this method saves it, and a null result leaves
            // the setting as it was.
            var setting = settingsManager.FindExisitingOrCachedSetting<bool>(settingName, value);
            if (setting != null)
                setting.SettingValue = value;
        }

        private bool GetSettingValue(string settingName, bool defaultValue = false)
        {
            // Creates the setting with the default when it does not exist, then casts its stored
            // value to bool.
            var setting = settingsManager.GetOrCreateSetting<bool>(settingName, defaultValue);
            return (bool)setting.SettingValue;
        }

        private bool SettingValueExists(string settingName)
        {
            return settingsManager.SettingExists(settingName);
        }

        #endregion

        #region FSC

        public ComponentViewModel ReplacementOriginComponent { get; set; }

        private ComponentViewModel similarSearchOriginComponent;

        /// <summary>
        /// Setting a different value removes the old origin from TopFixedItems. A new non-null
        /// value that is not already pinned replaces the whole collection with a single-item one,
        /// so bindings get a property change. Setting null only removes the old item.
        /// </summary>
        public ComponentViewModel SimilarSearchOriginComponent
        {
            get => similarSearchOriginComponent;
            set
            {
                if (value != similarSearchOriginComponent && similarSearchOriginComponent != null)
                    TopFixedItems.Remove(similarSearchOriginComponent);

                if (value != null && !TopFixedItems.Contains(value))
                    TopFixedItems = new ObservableCollection<ComponentViewModel> { value };

                Set(ref similarSearchOriginComponent, value);
            }
        }
        #endregion

        public SearchSourcesViewModel SearchSourcesViewModel { get; }
        public ComponentSearchFeatureSupportViewModel FeatureSupportViewModel { get; }
        public ComponentSearchPromotionViewModel PromotionViewModel { get; }
        /// <summary>
        /// This is the same object as SearchSourcesViewModel, exposed as object.
        /// </summary>
        public object Filters { get; }

        /// <summary>
        /// Reading this creates the lazy part-request view model and its command provider on first
        /// use.
        /// </summary>
        public IEnumerable<Search.Common.Interfaces.PartRequest.IPartRequestCommand> PartRequestCommands => partRequestNotCreatedStateViewModel.Value.Commands.Commands;

        public FindSimilarComponentsViewModel CurrentFindSimilarViewModel { get; set; }
        public SearchBoxViewModel SearchBoxViewModel { get; }
        public string LastFscComponentCategory { get; private set; }
        public bool IsFscMode { get; private set; }

        public string ComponentSearchViewModelId
        {
            // Switches with IsFscMode, so ParameterFiltersModelsFactory disposal in
            // RefreshAllContexts affects only the filter views of the active mode.
            get { return IsFscMode ? fscModeViewModelId : componentSearchViewModelId; }
        }

        public bool IsCategoryContextChanging { get; private set; }

        /// <summary>
        /// No null checks, so this needs a server manager that can be reached.
        /// </summary>
        public bool IsWorkspaceConnection => EDP.Utils.GetAFSManager().IsWorkspace(EDP.Utils.GetDXPServerManager().GetEnterpriseVault());

        public DrawingImage AfsServerIcon => DynamicExternalResources.AfsServerImage;

        public Utils.DragAndDrop.ComponentDragAndDropManager DragAndDropManager { get; }

        /// <summary>
        /// The order matters: the feature-support and promotion view models get this instance,
        /// commands are bound to private methods, and the workspace load starts last.
        /// RefreshAvailableWorkSpaces is async void, so the constructor returns at its first await.
        /// </summary>
        public ComponentSearchViewModel(
            ILifetimeScope scope,
            IComponentSearchOptionsManager optionsManager,
            SearchSourcesViewModel searchSourcesViewModel,
            GenericComponentsTileViewModel genericComponentsTileViewModel,
            IEventManager eventManager,
            ICommandSender commandSender,
            IUiDispatcher dispatcher,
            Utils.DragAndDrop.ComponentDragAndDropManager dragAndDropManager,
            LocalLibraryManager localLibraryManager,
            IInternalOptions internalOptions,
            ILogger logger)
        {
            this.scope = scope;
            this.optionsManager = optionsManager;
            this.commandSender = commandSender;
            this.dispatcher = dispatcher;
            this.localLibraryManager = localLibraryManager;
            DragAndDropManager = dragAndDropManager;
            this.internalOptions = internalOptions;
            log = logger;

            componentSearchViewModelId = Guid.NewGuid().ToString();
            fscModeViewModelId = Guid.NewGuid().ToString();

            FeatureSupportViewModel = new ComponentSearchFeatureSupportViewModel(this);
            PromotionViewModel = new ComponentSearchPromotionViewModel(this);

            SearchBoxViewModel = new SearchBoxViewModel(eventManager, internalOptions);
            SearchSourcesViewModel = searchSourcesViewModel;
            GenericComponentsTileViewModel = genericComponentsTileViewModel;

            // Adding or removing libraries is enabled only when the legacy library option is on.
            AddRemoveLibrariesCommand = new Melnotro.Controls.Wpf.AsyncCommand(OpenChangeLibrariesDialogAsync, IsLegacyLibrarySupported);

            Filters = SearchSourcesViewModel;

            // Every "CategorySelected" event is routed to OnSearchSourceChangedAsync, which
            // switches the current context.
            eventManager.RegisterEventHandler("CategorySelected", OnSearchSourceChangedAsync);

            RefreshCommand = new Melnotro.Controls.Wpf.AsyncCommand(RefreshAllContexts);
            LibraryReportCommand = new SimpleCommand(LibraryReportCommandExecute, CanLibraryReportCommandExecute);
            SubmitRequestCommand = new SimpleCommand(() => { }, () => PartRequestCommands?.Any() == true);
            LoginCommand = new SimpleCommand(LoginCommandExecute);
            FindSimilarComponentsCommand = new SimpleCommand(() => FindSimilarComponentsCommandExecute(null), CanFindSimilarComponentsExecute);
            EditFindSimilarSearchSettingsCommand = new SimpleCommand(EditFindSimilarSearchSettingsCommandExecute);
            CancelFindSimilarSearchCommand = new SimpleCommand(CancelFindSimilarSearchCommandExecute);
            LibrariesSearchCommand = new SimpleCommand(OpenLibrariesSearch, CanExecuteLibrariesSearch);
            MigrateLibraryCommand = new SimpleCommand(MigrateLibraryCommandExecute, CanMigrateLibraryCommandExecute);
            UseExistingComponentsCommand = new SimpleCommand(SetUserChoiceIsMadeAndShowData);
            UseCachedDataCommand = new SimpleCommand(SaveCachedDataChoiceAndExit);
            DeleteCachedDataCommand = new Melnotro.Controls.Wpf.AsyncCommand(ClearCachedData);
            ImportLibraryCommand = new SimpleCommand(ImportLibrary, CanImportLibrary);
            DeleteSampleDataCommand = new SimpleCommand(DeleteSampleData, CanDeleteSampleData);
            LearnMoreAboutCachingCommand = new SimpleCommand(LearnMoreAboutCaching);
            ActivateWorkspaceCommand = new SimpleCommand(ActivateWorkSpace);
            ConnectToWorkspaceCommand = new SimpleCommand(ConnectToWorkSpace);
            
            // Both lazies defer building the part actions provider and its view model until
            // PartRequestCommands or ReloadPartRequestCommands first touches them.
            partRequestCommandsProvider = new Lazy<IPartRequestCommandsProvider>(() => new Search.Common.View.PartRequest.Implementation.PartActionsCommandProvider(ServiceFactory.Instance.GetDxpHelper(), Search.Common.Interfaces.PartRequest.PartRequestMode.InSearchPanel));
            partRequestNotCreatedStateViewModel = new Lazy<PartRequestNotCreatedStateViewModel>(CreatePartRequestNotCreatedStateViewModel);

            RefreshAvailableWorkSpaces();
        }

        private PartRequestNotCreatedStateViewModel CreatePartRequestNotCreatedStateViewModel()
        {
            return new PartRequestNotCreatedStateViewModel(partRequestCommandsProvider.Value);
        }

        public async Task SearchMultipleRevisions(List<string> componentGuids)
        {
            // Does nothing when there is no current context or it has no search context.
            if (currentCategoryContext?.SearchContextViewModel != null)
            {
                await currentCategoryContext.SearchContextViewModel.SearchMultipleRevisionsAsync(componentGuids);
            }

        }

        private void OpenLibrariesSearch()
        {
            // The dialog's events set the running flag and the library name shown while it
            // searches.
            var presenter = new FileBasedSearchDialogPresenter(SearchSourcesViewModel, localLibraryManager);
            presenter.OnStartSearching += (_, _) => { FileBaseSearchIsRunning = true; };
            presenter.OnLibraryChanged += (_, args) => { SearchInLibrary = args.Library; };

            // Show returns after the dialog closes. The loading indicator is then cleared, and
            // only an accepted dialog starts a refresh, which is not awaited before the running
            // flag goes back to false.
            var accepted = presenter.Show();
            DisableLoadingIndicator();

            if (accepted)
            {
                RefreshCurrentContext().ConfigureAwait(false);
            }

            FileBaseSearchIsRunning = false;
        }

        private void DisableLoadingIndicator()
        {
            var context = SearchSourcesViewModel.GetCurrentContext();
            if (context != null) context.SearchContextViewModel.IsLoading = false;
        }

        private void LoginCommandExecute()
        {
            CommandHelper.RunCommand(() => commandSender.ShowLoginDialog(), true);
        }

        /// <summary>
        /// The DXP helper cache is reset before the provider cache so that the provider rebuilds
        /// from fresh data, and then the actions list is updated; this also creates the lazy
        /// objects if they do not exist yet.
        /// </summary>
        public void ReloadPartRequestCommands()
        {
            ServiceFactory.Instance.GetDxpHelper().ResetCache();
            partRequestCommandsProvider.Value.ResetCache();
            partRequestNotCreatedStateViewModel.Value.UpdateActions();
        }

        private bool CanLibraryReportCommandExecute()
        {
            // Server model sources are always excluded; for others, a report is only offered for
            // unmanaged, non-model sources, and a null context gives false.
            if (CurrentCategoryContext?.SearchSource is IServerModelsSearchSource)
            {
                return false;
            }

            return CurrentCategoryContext?.IsManaged == false && CurrentCategoryContext?.SearchSource.Type != SearchSourceType.ModelSearch;
        }

        private void LibraryReportCommandExecute()
        {
            CommandHelper.RunCommand(() => commandSender.OpenReport(CurrentCategoryContext.SearchSource.Guid), true);
        }

        /// <summary>
        /// Local libraries ask the command sender whether their path can be migrated; every other
        /// non-null source falls back to the editor-license check used for import.
        /// </summary>
        private bool CanMigrateLibraryCommandExecute()
        {
            if (CurrentCategoryContext == null)
                return false;

            if (CurrentCategoryContext.SearchSource is ILocalLibrarySearchSource source)
            {
                return commandSender.CanShowMigrateLibraryDialog((source).Path);
            }

            return CanImportLibrary();
        }

        private void MigrateLibraryCommandExecute()
        {
            // Same split as CanMigrateLibraryCommandExecute: a local library is migrated from its
            // path, and anything else opens the file picker.
            if (CurrentCategoryContext.SearchSource is ILocalLibrarySearchSource source)
                commandSender.ShowMigrateLibraryDialog((source).Path);
            else
                ImportLibrary();
        }

        /// <summary>
        /// Find-similar is refused only for server model sources; any other source, or no context,
        /// allows it.
        /// </summary>
        private bool CanFindSimilarComponentsExecute()
        {
            if (CurrentCategoryContext?.SearchSource is IServerModelsSearchSource)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Shows FSC dialog
        /// </summary>
        /// <param name="findSimilarViewModel">
        /// Set findSimilarViewModel property if dialog should be initialized with predefined VM
        /// Otherwise Find Similar will be opened for selected component in the results grid or won't be opened at all if nothing is selected
        /// </param>
        private void FindSimilarComponentsCommandExecute(FindSimilarComponentsViewModel findSimilarViewModel = null)
        {
            // Without a context there is nothing to search from, so neither path opens the dialog.
            if (currentCategoryContext == null)
            {
                return;
            }

            // Grid column field names are joined with the source's default fields, and Union
            // removes duplicates: columns {Name, Value} and defaults {Name, Footprint} give {Name,
            // Value, Footprint}. If the search or result view model is null, the whole chain gives
            // null.
            var availableColumns = currentCategoryContext.SearchContextViewModel?.SearchResultViewModel?.Columns.Select(x => x.FieldName).Union(currentCategoryContext.SearchSource.DefaultFields).ToList();

            if (findSimilarViewModel == null)
            {
                var componentForFsc = CurrentCategoryContext.SearchContextViewModel.SingleSelectedComponent;

                if (componentForFsc == null)
                    return;

                // An empty category id is recorded as "Uncategorized".
                LastFscComponentCategory = !string.IsNullOrEmpty(componentForFsc.CategoryId) ? componentForFsc.CategoryId : "Uncategorized";
                // ApplyFindSimilar is passed in as a callback, so the dialog's view model can
                // apply the search itself; a second apply returns early once IsApplied is true.
                findSimilarViewModel = new FindSimilarComponentsViewModel(componentForFsc, FeatureSupportViewModel, SearchSourcesViewModel, ApplyFindSimilar, availableColumns);
                ComponentSearchAnalytics.TrackFindSimilarDialogOpening(CurrentCategoryContext.CategoryViewModel.Value.Value, componentForFsc.Name);
            }

            // Reset even for a view model that was passed in, so reopening the dialog reflects the
            // grid's current columns.
            findSimilarViewModel.ColumnsToShowInResults = availableColumns;

            // A cancelled dialog leaves the current search untouched.
            if (!FindSimilarDialogPresenter.Show(findSimilarViewModel))
            {
                return;
            }

            ApplyFindSimilar(findSimilarViewModel);
        }

        private void ApplyFindSimilar(FindSimilarComponentsViewModel findSimilarViewModel)
        {
            // A view model that is already applied is not applied twice.
            if (findSimilarViewModel.IsApplied)
                return;

            IsFscMode = true;

            // Only the first apply stores the earlier context; when an existing find-similar
            // search is edited, the current context is already virtual and must not overwrite the
            // one to return to.
            if (CurrentFindSimilarViewModel == null)
            {
                previousCategoryContext = currentCategoryContext;
            }

            CurrentFindSimilarViewModel = findSimilarViewModel;

            var filters = findSimilarViewModel.GetAppliedFilters();
            var virtualSource = findSimilarViewModel.GetAppliedSearchSource();

            // The virtual source is registered and made current, and the lines after it use
            // CurrentCategoryContext as it stands after that call.
            SearchSourcesViewModel.AddOrReplaceVirtualSource(virtualSource);
            SearchSourcesViewModel.SetCurrentSourceContext(virtualSource.Guid);

            // The similarity criteria go in as hidden filters, so they limit results without
            // appearing as user-selected filters.
            CurrentCategoryContext.SearchContextViewModel.SetHiddenFilters(filters);
            SimilarSearchOriginComponent = findSimilarViewModel.ComponentViewModel;

            CurrentCategoryContext.SearchContextViewModel.FiltersExpanded = true;
            CurrentCategoryContext.SearchContextViewModel.FiltersPopupExpanded = true;
            CurrentCategoryContext.SearchContextViewModel.BreadcrumpsViewModel.UpdateSimilarSearchCrump(findSimilarViewModel.ComponentViewModel);
        }

        private void EditFindSimilarSearchSettingsCommandExecute()
        {
            // Reopening with the current view model shows the settings of the search already
            // applied; with none, the grid selection is used.
            if (CurrentFindSimilarViewModel != null)
                FindSimilarComponentsCommandExecute(CurrentFindSimilarViewModel);
            else
                FindSimilarComponentsCommandExecute();
        }

        private void CancelFindSimilarSearchCommandExecute()
        {
            // Find-similar state is cleared first, and the virtual source and its root category
            // are removed while CurrentCategoryContext still refers to them.
            IsFscMode = false;
            SimilarSearchOriginComponent = null;
            CurrentFindSimilarViewModel = null;

            SearchSourcesViewModel.RemoveVirtualSource(CurrentCategoryContext.SearchSource.UniqueId);

            SearchSourcesViewModel.CategoriesPanel.RemoveRootCategory(CurrentCategoryContext.CategoryViewModel);

            CurrentCategoryContext.SearchContextViewModel.BreadcrumpsViewModel.UpdateSimilarSearchCrump(null);
           
            // The context saved on the first apply is selected again, and its category; without
            // one the first root category is chosen. The refresh that follows is not awaited.
            if (previousCategoryContext != null)
            {
                SearchSourcesViewModel.SetCurrentSourceContext(previousCategoryContext.SearchSource.Guid);
                SearchSourcesViewModel.CategoriesPanel.SetSelected(previousCategoryContext.CategoryViewModel);
            }
            else
            {
                SearchSourcesViewModel.CategoriesPanel.SelectFirstRootCategory();
            }
            CurrentCategoryContext.RefreshContext().ConfigureAwait(false);
        }

        public async Task RefreshAllContexts()
        {
            // The generic components tile reloads first when it is the view being shown.
            if (CurrentSpecialViewType == SpecialViewType.GenericComponents)
                await GenericComponentsTileViewModel.ReloadGenericsData();

            // Settings are saved before sources are rebuilt so that current filters and grid
            // layout persist, and any pinned find-similar origin is released.
            SaveSettings();
            SimilarSearchOriginComponent = null;

            // A local copy is used because rebuilding sources and selecting a category can change
            // currentCategoryContext, while the finally block must reset loading on the context
            // that set it.
            var curContext = currentCategoryContext;
            if (curContext != null)
            {
                using var disposable = ComponentSearchAnalytics.CreateServerPerformanceBenchmark("CS.Refresh");
                ItemSelectionsToRestore = curContext.SearchContextViewModel.ComponentDetailsViewModel.GetSelectedItemsInfo();
                curContext.SearchContextViewModel.IsLoading = true;

                // The category id, the presence of filters and the keyword are captured before the
                // rebuild so that they can be restored afterwards.
                var selectedCategoryHrid = curContext.CategoryViewModel.Id;
                var hasSelectedFilters = curContext.SearchContextViewModel.AnySelectedFilters;
                var hasSearchKeyword = !string.IsNullOrWhiteSpace(SearchBoxViewModel.SearchKeywordFilter.Text);

                SearchSourcesViewModel.ResetSourcesCache(refreshData: true);

                // BeginContextUpdate is paired with EndContextUpdate in the inner finally block,
                // so details updates resume even when recreating sources fails.
                curContext.SearchContextViewModel?.ComponentDetailsViewModel?.BeginContextUpdate();
                // Filter views registered under the active id, normal or find-similar, are
                // disposed before sources are recreated.
                ParameterFiltersModelsFactory.DisposeFiltersView(ComponentSearchViewModelId);
                try
                {
                    try
                    {
                        await SearchSourcesViewModel.RecreateSourcesAsync(true).ConfigureAwait(true);
                    }
                    catch (CommunicationException ex)
                    {
                        CurrentCategoryContext?.SearchContextViewModel?.SetError("Connection error. Try again later.", ex);
                    }
                    finally
                    {
                        curContext.SearchContextViewModel?.ComponentDetailsViewModel?.EndContextUpdate();
                    }

                    LoadSettings();

                    // Selects the previously chosen category by its id again, or the first one if
                    // it no longer exists.
                    SearchSourcesViewModel.CategoriesPanel.SelectCategoryByHridOrFirst(selectedCategoryHrid);

                    // Saved filter settings are applied again only when filters or a keyword were
                    // active before the refresh, and search start is suppressed meanwhile so that
                    // applying them does not start searches on its own.
                    if (hasSelectedFilters || hasSearchKeyword)
                    {
                        using (curContext.SearchContextViewModel.SuppressSearchStart())
                        {
                            curContext.LoadAndApplyFilterSettings();
                        }
                    }
                }
                finally
                {
                    curContext.SearchContextViewModel.IsLoading = false;
                    // The header depends on whether an all-category search context exists after
                    // the rebuild.
                    OnPropertyChanged(nameof(ShowPcbLibsAndModelsMenuHeader));
                }
            }

            // Runs even when there is no current context.
            ReloadPartRequestCommands();
        }

        /// <summary>
        /// Async void with no caller to observe it: it waits UpdateDataFromServerIndexDelayMs (1500
        /// ms) on the captured context and then runs a full refresh.
        /// </summary>
        public async void RefreshContentWithDelay()
        {
            await Task.Delay(UpdateDataFromServerIndexDelayMs).ConfigureAwait(true);
            await RefreshAllContexts();
        }

        public void UpdateUnmanagedLibraries()
        {
            // The local library cache is cleared so that UpdateSources reads the unmanaged
            // libraries afresh, then a category is selected if needed.
            SearchSourcesViewModel.ResetLocalLibrarySourcesCache();
            UpdateContexts();
        }

        public void UpdateContexts()
        {
            SearchSourcesViewModel.UpdateSources();
            SearchSourcesViewModel.CategoriesPanel.SelectFirstIfNeeded();
        }

        public async Task RefreshCurrentContext()
        {
            var curContext = SearchSourcesViewModel.GetCurrentContext();
            await RefreshContext(curContext);
        }

        /// <summary>
        /// A null context does nothing. Grid settings of the context now shown are saved and the
        /// search box is cleared before the given context, which may be a different one, refreshes.
        /// </summary>
        public async Task RefreshContext(CategoryContextViewModel sourceContext)
        {
            if (sourceContext == null)
            {
                return;
            }

            if (CurrentCategoryContext != null)
            {
                CurrentCategoryContext.SaveGridAreaSettingsForCurrentContext();
                SearchBoxViewModel.SearchText = string.Empty;
            }

            await sourceContext.RefreshContext();
        }

        public async Task RefreshContextByName(string name)
        {
            var curContext = SearchSourcesViewModel.GetContextByName(name);
            await RefreshContext(curContext);
        }

        public async Task RefreshLocalLibraryContext(string filePath)
        {
            // .dblib and .libpkg paths always trigger a full refresh (case-insensitive); any other
            // path does so only when a context exists for it. For example, an unloaded "A.SchLib"
            // causes nothing.
            if (filePath.EndsWith(".dblib", StringComparison.OrdinalIgnoreCase))
                await RefreshAllContexts();
            else if (filePath.EndsWith(".libpkg", StringComparison.OrdinalIgnoreCase))
                await RefreshAllContexts();
            else if (SearchSourcesViewModel.GetLocalLibraryContext(filePath) != null)
                await RefreshAllContexts();
        }

        public void Initialize(FrameworkElement control)
        {
            // Both the results grid and the generic components tile attach drag-and-drop to the
            // same control.
            DragAndDropManager.Initialize(control);
            GenericComponentsTileViewModel.GenericComponentDragAndDropManager.Initialize(control);
        }

        public void LoadSettings()
        {
            // Replaces the settings object that SaveSettings later writes back.
            settings = optionsManager.LoadSettings();
        }

        public void SaveSettings()
        {
            // Context-related settings are saved first, then source states, then the options
            // object, unless saving is suppressed during options loading.
            if (isSettingSavingSupressed)
                return;

            SaveContextRelatedSettings();
            SearchSourcesViewModel.SaveStates();
            optionsManager.SaveSettings(settings);
        }

        /// <summary>
        /// Static, so handlers receive raises from every instance and stay attached whatever the
        /// lifetime of any instance.
        /// </summary>
        public static event EventHandler<CategoryContextEventArgs> SettingsSaved;

        public void RaiseSettingsSavedEvent()
        {
            // The key comes from the current context, so this expects one to be set.
            string currentSearchSourceKey = CurrentCategoryContext.GetCurrentSearchSourceKey();
            SettingsSaved?.Invoke(this, new CategoryContextEventArgs(currentSearchSourceKey));
        }

        private void SaveContextRelatedSettings()
        {
            if (isSettingSavingSupressed)
                return;

            // Filters, favourite filters, details settings and grid layout are saved for the
            // current context only.
            if (currentCategoryContext != null)
            {
                CurrentCategoryContext.SearchContextViewModel.SaveFiltersSettings();
                CurrentCategoryContext.SearchContextViewModel.SaveFavoriteFiltersSettings();
                CurrentCategoryContext.SearchContextViewModel.ComponentDetailsViewModel.SaveComponentDetailsSettings();
                CurrentCategoryContext.SaveGridAreaSettingsForCurrentContext();
            }
        }

        public override string ToString()
        {
            return $"Source:{SearchSourcesViewModel};";
        }

        public bool InCompactMode
        {
            get => inCompactMode;
            set
            {
                // Nothing happens for an unchanged value. A change is broadcast on the DevExpress
                // default messenger and the current context's facets are updated.
                if (inCompactMode == value)
                    return;

                inCompactMode = value;
                Messenger.Default.Send(new CompactModeChangedMessage(inCompactMode));
                CurrentCategoryContext?.SearchContextViewModel?.UpdateFacetsIfNeeded(false);
            }
        }

        public bool ShowMetrics => internalOptions.IsPerformanceMetricsEnabled;
        public string HelpServerName => optionsManager.StaticSettings.HelpServerName;

        public void AcceptDialog()
        {
            // Raises DialogAcceptRequested for whoever hosts the panel as a dialog.
            DialogAcceptRequested?.Invoke();
        }

        public event Action DialogAcceptRequested;

        /// <summary>
        /// Generics are shown only for the all-category of an online server source outside dialog
        /// mode and global library contexts, with no keyword, no selected parameter filters and no
        /// multiple-revision search. Any one failing check returns false.
        /// </summary>
        public bool GenericPanelVisibilityConditionsAreMet()
        {
            if (IsGlobalLibraryContext)
                return false;

            if (isGenericsListEmptyAfterReload)
                return false;

            if (DialogMode || CurrentCategoryContext == null)
                return false;

            if (!CurrentCategoryContext.CategoryViewModel.IsAllCategory)
                return false;

            if (CurrentCategoryContext.SearchSource is not IServerSearchSource serverSource)
                return false;

            if (serverSource.IsOffline)
                return false;

            if (!string.IsNullOrEmpty(SearchBoxViewModel.SearchKeywordFilter.Text))
                return false;

            if (CurrentCategoryContext.ParameterFilters.GetSelected().Any())
                return false;

            if (CurrentCategoryContext.SearchContextViewModel.MultipleRevisionGuids?.Any() == true)
                return false;

            return true;
        }

        public void RaiseSpecialOptionsPanelNotifications()
        {
            // These three properties all depend on GetSpecialInfoViewType, so they are raised
            // together whenever its inputs change.
            OnPropertyChanged(nameof(NeedToShowSpecialStartupView));
            OnPropertyChanged(nameof(CurrentSpecialViewType));
            OnPropertyChanged(nameof(IsDetailsAvailable));
        }

        /// <summary>
        /// Dialog mode never shows a special startup view, even when one applies.
        /// </summary>
        public bool NeedToShowSpecialStartupView => CurrentSpecialViewType != SpecialViewType.None && !DialogMode;

        public bool NeedToShowGenericComponents => GenericPanelVisibilityConditionsAreMet() && GenericComponentsTileViewModel.IsAvailable;

        /// <summary>
        /// Managed contexts never allow in-grid filtering; unmanaged ones follow the internal
        /// option.
        /// </summary>
        public bool IsInGridFilteringEnabled => CurrentCategoryContext.IsManaged ? false : internalOptions.IsUnmanagedComponentsInGridFilteringEnabled;

        /// <summary>
        /// Usually replaced rather than changed in place, so bindings get a property change;
        /// SetupFixedRows clears it in place instead.
        /// </summary>
        public ObservableCollection<ComponentViewModel> TopFixedItems
        {
            get => topFixedItems;
            set => Set(ref topFixedItems, value);
        }
        private ObservableCollection<ComponentViewModel> topFixedItems = new ObservableCollection<ComponentViewModel>();

        /// <summary>
        /// Warns only for server sources that are offline.
        /// </summary>
        public bool ShowConnectionLostWarning => CurrentCategoryContext?.SearchSource?.Type == SearchSourceType.Server && !CurrentCategoryContext.IsOnline;

        public bool IsGlobalLibraryContext => CurrentCategoryContext?.SearchContextViewModel.IsGlobalLibrarySource == true;

        public string ManagedServerName
        {
            get
            {
                // Empty unless the current source is a server, in which case the source's name is
                // returned.
                if (CurrentCategoryContext == null || CurrentCategoryContext.SearchSource == null
                    || CurrentCategoryContext.SearchSource.Type != SearchSourceType.Server)
                    return string.Empty;

                return CurrentCategoryContext.SearchSource.Name;
            }
        }

        public bool IsOnline => CurrentCategoryContext?.IsOnline == true;

        /// <summary>
        /// Loaded from the options manager on first access and cached afterwards.
        /// </summary>
        public LibrariesSettings LibrariesSettings => librariesSettings ?? (librariesSettings = optionsManager.LoadLibrariesSettings());

        public bool IsShowOnlyLatest
        {
            get => isShowOnlyLatest;
            // Set through SetAndRunTask, which is given OnShowOnlyLatestChangedAsync to push the
            // flag to the current context and reapply filters.
            set => SetAndRunTask(ref isShowOnlyLatest, value, OnShowOnlyLatestChangedAsync);
        }

        private bool isShowOnlyLatest = true;

        public bool IsShowPcbLibsAndModelsEnabled
        {
            get => LibrariesSettings.ShowPcbLibsAndModels;
            set
            {
                // An unchanged value does nothing; a change updates the cached settings, notifies,
                // saves them, and runs a full refresh through RefreshCommand.
                if (LibrariesSettings.ShowPcbLibsAndModels == value)
                    return;

                LibrariesSettings.ShowPcbLibsAndModels = value;

                RaisePropertyChanged(nameof(IsShowPcbLibsAndModelsEnabled));
                optionsManager.SaveLibrariesSettings(LibrariesSettings);
                RefreshCommand.Execute(null);
            }
        }

        public bool IsShowPcbLibsAndModelsMenuItemVisible => Mode != ComponentsPanelMode.ServerModelsSearch;

        /// <summary>
        /// "Models" when an all-category search context exists, otherwise "Footprints";
        /// RefreshAllContexts raises this after a rebuild.
        /// </summary>
        public string ShowPcbLibsAndModelsMenuHeader => this.SearchSourcesViewModel?.GetAllCategorySearchContext() != null
            ? "Models" : "Footprints";

        public bool DialogMode
        {
            get => dialogMode;
            set
            {
                // IsDragDropAllowed is derived from this, so both names are raised.
                SetAndNotifyChangedProperties(ref dialogMode, value, nameof(DialogMode), nameof(IsDragDropAllowed));
            }
        }

        public bool IsDragDropAllowed => !DialogMode;

        public bool FiltersExpanded
        {
            get => filtersExpanded;
            // The panel-level value is passed to the current search context each time it is set.
            set => SetAndRun(ref filtersExpanded, value, OnFiltersExpandedChanged);
        }

        private bool filtersExpanded;

        public bool IsFiltersPopupOpen
        {
            get => isFiltersPopupOpen;
            // Same passing as FiltersExpanded, for the popup used in compact mode.
            set => SetAndRun(ref isFiltersPopupOpen, value, OnFiltersPopupExpandedChanged);
        }

        private bool isFiltersPopupOpen;

        public bool FileBaseSearchIsRunning
        {
            get => fileBaseSearchIsRunning;
            set => Set(ref fileBaseSearchIsRunning, value);
        }

        private bool fileBaseSearchIsRunning;

        public string SearchInLibrary
        {
            get => searchInLibrary;
            set => Set(ref searchInLibrary, value);
        }

        private string searchInLibrary;

        /// <summary>
        /// Exposes the interface type, while internal code keeps the concrete field.
        /// </summary>
        public virtual ICategoryContextViewModel CurrentCategoryContext => currentCategoryContext;

        private void SetCurrentCategoryContext(CategoryContextViewModel newCategoryContext)
        {
            CategoryContextViewModel savedCategoryContext = currentCategoryContext;

            // Selecting the context that is already current, or null, does nothing, so choosing
            // the same category again does not reload it.
            if (newCategoryContext == null || newCategoryContext == savedCategoryContext)
            {
                return;
            }

            using (ComponentSearchAnalytics.CreateServerPerformanceBenchmark("CS.SelectCategory"))
            {
                IsCategoryContextChanging = true;

                // Runs while currentCategoryContext still points at the old context, so the old
                // context's settings are the ones saved.
                SaveContextRelatedSettings();

                if (savedCategoryContext != null)
                {
                    // The old context is shown as loading and frozen; only the new context is
                    // unfrozen later in this method.
                    savedCategoryContext.SearchContextViewModel.IsLoading = true;
                    savedCategoryContext.FreezeContextUpdate();
                }

                newCategoryContext.FreezeContextUpdate();

                currentCategoryContext = newCategoryContext;
                // From here on the local refers to the new context.
                savedCategoryContext = newCategoryContext;
                // The new context's parameter filters get a reference back to this panel view
                // model.
                savedCategoryContext.ParameterFilters.SearchPanelViewModel = this;

                FeatureSupportViewModel.UpdateWhereUsedAvailability();
                FeatureSupportViewModel.UpdateFeatureInfo();
                PromotionViewModel.UpdatePromotionInfo();
                SimilarSearchOriginComponent = null;

                // Grid change events are suppressed while the context property change is raised.
                using (CurrentCategoryContext.SearchContextViewModel.SearchResultViewModel.SupressGridChageEvents())
                {
                    OnPropertyChanged(nameof(CurrentCategoryContext));
                    OnPropertyChanged(nameof(ShowUnmanagedFiltersPromotion));
                }

                // The new context's own filter, grid and details settings are loaded, and the
                // panel-wide expanded state is applied to it.
                savedCategoryContext.LoadFilterSettings();
                savedCategoryContext.SearchContextViewModel.SetFiltersExpandedValue(FiltersExpanded);
                savedCategoryContext.SearchContextViewModel.SearchResultViewModel.ReloadSearchResultSettingsForCurrentContext();
                savedCategoryContext.SearchContextViewModel.ComponentDetailsViewModel.ReloadSettings();

                SearchBoxViewModel.SetCategoryContext(savedCategoryContext);

                // Unfrozen only after its settings are loaded, so its updates use those settings.
                newCategoryContext.UnfreezeContextUpdate();

                SetupFixedRows(savedCategoryContext);

                IsCategoryContextChanging = false;
            }

            // A postponed search runs once on the first real context switch and is then cleared;
            // an early return above skips it.
            if (currentCategoryContext != null && !string.IsNullOrEmpty(PostponedSearch))
            {
                currentCategoryContext.SearchContextViewModel.StartSearchCommand.Execute(PostponedSearch);
                PostponedSearch = string.Empty;
            }
        }

        public async Task LoadGenerics()
        {
            // Generics are populated only when the panel conditions hold; the tile's own
            // availability is not checked here.
            if (GenericPanelVisibilityConditionsAreMet())
            {
                await GenericComponentsTileViewModel.Populate();
            }
        }

        private void SetupFixedRows(CategoryContextViewModel categoryContext)
        {
            var searchContext = categoryContext.SearchContextViewModel;
            if (searchContext == null)
                return;

            // A find-similar source pins its origin without headers; Replace mode pins the
            // replacement origin under "Original Component:" and "Replace with:"; any other case
            // clears the pinned rows.
            if (categoryContext.SearchSource.Type == SearchSourceType.SimilarSearch)
            {
                var originComponent = SimilarSearchOriginComponent;
                if (originComponent != null)
                {
                    FixItemInGrid(searchContext, originComponent);
                    searchContext.FixedAreaHeader = string.Empty;
                    searchContext.ResultsAreaHeader = string.Empty;
                    searchContext.IsFixedRowsHeadersVisible = false;
                }
            }
            else if (Mode == ComponentsPanelMode.Replace)
            {
                var originComponent = ReplacementOriginComponent;
                if (originComponent != null)
                {
                    FixItemInGrid(searchContext, originComponent);
                    searchContext.FixedAreaHeader = "Original Component:";
                    searchContext.ResultsAreaHeader = "Replace with:";
                    searchContext.IsFixedRowsHeadersVisible = true;
                }
            }
            else
            {
                TopFixedItems.Clear();
                searchContext.IsFixedRowsHeadersVisible = false;
            }
        }

        public void FixItemInGrid(SearchContextViewModel searchContext, ComponentViewModel itemToHighlight)
        {
            // The item is pinned alone at the top and removed from the result grid if it is there,
            // so it is not listed twice.
            TopFixedItems = new ObservableCollection<ComponentViewModel>(new List<ComponentViewModel> { itemToHighlight });
            if (searchContext.SearchResultViewModel.FoundComponents.Contains(itemToHighlight))
                searchContext.SearchResultViewModel.ExcludeComponentFromGrid(itemToHighlight);
        }

        /// <summary>
        /// Consumed and cleared by SetCurrentCategoryContext after the next context switch.
        /// </summary>
        public string PostponedSearch { get; set; }

        public void ActiveDocumentTypeChanged()
        {
            currentCategoryContext?.RaiseActiveDocumentTypeChanged();
        }

        private void OnFiltersExpandedChanged()
        {
            if (CurrentCategoryContext?.SearchContextViewModel != null)
                CurrentCategoryContext.SearchContextViewModel.FiltersExpanded = FiltersExpanded;
        }

        private void OnFiltersPopupExpandedChanged()
        {
            if (CurrentCategoryContext?.SearchContextViewModel != null)
                CurrentCategoryContext.SearchContextViewModel.FiltersPopupExpanded = IsFiltersPopupOpen;
        }

        public void ExpandFiltersPanel()
        {
            // Compact mode opens the filters popup; otherwise the inline filters panel expands.
            if (InCompactMode)
                IsFiltersPopupOpen = true;
            else
                FiltersExpanded = true;
        }

        public void NotifyPanelGotFocus()
        {
            SearchBoxViewModel.SearchKeywordFilter.FocusOnSearchText();
        }

        public void NotifyOptionsLoadingInProgress()
        {
            // Set while the options page is loading, so saves cannot write stale in-memory state
            // over options being loaded.
            isSettingSavingSupressed = true;
        }

        /// <summary>
        /// Async void. Settings reload and a full refresh run while saving is still suppressed, so
        /// the SaveSettings call at the start of RefreshAllContexts does nothing; the finally block
        /// turns saving back on even if the refresh throws.
        /// </summary>
        public async void NotifyOptionsLoadingIsDone()
        {
            try
            {
                ReloadAllSettings();
                await RefreshAllContexts().ConfigureAwait(true);
            }
            finally
            {
                isSettingSavingSupressed = false;
            }
        }

        public void NotifyOptionsSaveStarting()
        {
            // Writes the current state before the options page saves.
            SaveSettings();
        }

        /// <summary>
        /// Reloads the options object and then the current context's filter, grid and details
        /// settings; with no context only the options are reloaded.
        /// </summary>
        private void ReloadAllSettings()
        {
            LoadSettings();
            currentCategoryContext?.LoadFilterSettings();
            currentCategoryContext?.SearchContextViewModel.SearchResultViewModel
                .ReloadSearchResultSettingsForCurrentContext();
            currentCategoryContext?.SearchContextViewModel.ComponentDetailsViewModel
                .ReloadSettings();
        }

        public event Action<IEnumerable<ComponentViewModel>> SelectedComponentsChanged;

        public void NotifySelectedComponentsChanged(IEnumerable<ComponentViewModel> selectedComponents)
        {
            // Model preloading starts before subscribers are told, and it continues in the
            // background because the method is async void.
            InitiateComponentModelsPreLoadingIfRequired(selectedComponents);
            SelectedComponentsChanged?.Invoke(selectedComponents);
        }

        private async void InitiateComponentModelsPreLoadingIfRequired(IEnumerable<ComponentViewModel> selectedComponentViewModels)
        {
            // Only exactly one managed selected component is preloaded; two selected or one
            // unmanaged component does nothing.
            var selectedComponents = selectedComponentViewModels.ToArray();
            if (selectedComponents.Length != 1 || !selectedComponents[0].IsManaged)
                return;

            ComponentViewModel selectedComponent = selectedComponents[0];

            var modelPreviewAspect = selectedComponent.ComponentDetailsViewModel.Aspects.OfType<ModelPreviewsAspect>().FirstOrDefault();
            // Skipped when the model preview aspect is already expanded.
            if (modelPreviewAspect?.IsExpanded == true)
                return;

            try
            {
                await selectedComponent.Component.PreLoadModelsForPlacement();
            }
            catch (Exception ex)
            {
                // Preload failures are logged at debug level and not passed on.
                log.Debug($"Error while preloading component models: {ex}");
            }
        }

        public void ProcessEdmNotification(IEDM_Notification notification)
        {
            // Only notification code 10 is handled; the item guid text is split on '|', so "a|b"
            // gives ["a", "b"].
            if (notification.GetCode() == 10)
            {
                List<string> deletedItemGuids = notification.GetDItemGUID().Split('|').ToList();
                bool? itemsRemoved = CurrentCategoryContext?.SearchContextViewModel?.SearchResultViewModel?.RemoveDeletedItemsFromGrid(deletedItemGuids);
                // A false result from the grid leads to a delayed full refresh; null (no context
                // or grid) and true do nothing further.
                if (itemsRemoved != null && !itemsRemoved.Value)
                {
                    RefreshContentWithDelay();
                }
            }
        }

        public bool GetIsEditorsLicenseValue()
        {
            // Used both for import permission and as the migrate fallback.
            return SearchSourcesViewModel.CanEditServerData();
        }

        private bool IsLegacyLibrarySupported() => internalOptions.IsLegacyLibrarySupported;
        private bool CanExecuteLibrariesSearch()
        {
            // Disabled for server model sources; otherwise it follows the legacy library option.
            if (CurrentCategoryContext?.SearchSource is IServerModelsSearchSource)
            {
                return false;
            }

            return IsLegacyLibrarySupported();
        }

        private async Task OpenChangeLibrariesDialogAsync()
        {
            // Refreshes only when RunCommand reports true.
            if (CommandHelper.RunCommand(() => commandSender.AddRemoveLibraries(), true))
            {
                await RefreshAllContexts().ConfigureAwait(true);
            }
        }

        public Task OnSearchSourceChangedAsync()
        {
            // The current context id is saved before the switch, and the work is synchronous, so a
            // completed task is returned.
            SearchSourcesViewModel.SaveCurrentContextId();

            CategoryContextViewModel sourceContext = SearchSourcesViewModel.GetCurrentContext();
            SetCurrentCategoryContext(sourceContext);

            return Task.FromResult(0);
        }

        private Task OnShowOnlyLatestChangedAsync()
        {
            // The flag is pushed to the current context and its filters are applied again,
            // returning that task.
            CurrentCategoryContext.SearchContextViewModel.IsOnlyLatest = IsShowOnlyLatest;
            return CurrentCategoryContext.SearchContextViewModel.ApplyFiltersAsync();
        }

        /// <summary>
        /// Thrown by WorkSpacesLoadingAsync when workspaces are not ready, so that the retry policy
        /// catches it and tries again.
        /// </summary>
        private class WorkspaceNotReadyException : Exception
        {
        }
    }

    /// <summary>
    /// Carries the key of the current search source to SettingsSaved handlers.
    /// </summary>
    public class CategoryContextEventArgs : EventArgs
    {
        public string ContextKey { get; }

        public CategoryContextEventArgs(string contextKey)
        {
            this.ContextKey = contextKey;
        }
    }
}
