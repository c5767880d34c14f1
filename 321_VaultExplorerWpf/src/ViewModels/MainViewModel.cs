/*
 * Backs the main explorer window. It holds the tab list, whose folders tab is created on demand,
 * together with the folder tree, the breadcrumb and history navigators and the vault drop-down,
 * and it raises events that outside presenters handle for vault changes, refreshes, plugin
 * switches and view actions. Layout changes requested before the window is shown are queued as
 * actions, and OnShowPerformActions runs them only after OnFinishLoading has been called. Widths,
 * heights and hide flags are saved through an options writer in pixels and read back as
 * device-independent units. System, portal, EDM and document notifications update the server login
 * overlay, the cached library health data and the folder tree.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.ComponentModel;
using System.Diagnostics;
using DXP;
using VaultExplorer.Common;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.Enums;
using VaultExplorer.Common.Interfaces;
using VaultExplorer.Common.Interfaces.UI;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Resources.Themes;
using VaultExplorer.Common.Utils;
using VaultExplorer.Common.Wpf;
using VaultExplorer.Common.Wpf.Controls;
using VaultExplorer.Common.Wpf.Utils;
using VaultExplorer.Common.Wpf.ViewModels.MenuItems;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.PluginStateArguments;
using VaultExplorer.ServerConnection.Wpf.ViewModels;
using VaultExplorer.Wpf.Classes;
using VaultExplorer.Wpf.Utilities;
using VaultExplorer.Wpf.Views;
using VaultExplorer.Common.NotificationEntities;
using VaultExplorer.Common.Wpf.ViewModels;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.PartSearch.Interfaces;
using VaultExplorer.Wpf.Dialogs;

using Utils = DXP.Utils;

namespace VaultExplorer.Wpf.ViewModels
{
    /// <summary>
    /// Property changes go through the base notifier, and the OnPropertyChanged override below
    /// pushes width, details height and hide flags on to the tabs, so raising those properties has
    /// side effects beyond the binding.
    /// </summary>
    public class MainViewModel : NotifyPropertyChangedBase, IMainViewModel
    {
        /// <summary>
        /// Fallback values handed to the options reader in LoadPreferences; they pass through the
        /// same pixel-to-DIP conversion as stored values.
        /// </summary>
        private const int DefaultTreeWidthNormalMode = 220;
        private const int DefaultWidthCompactMode = 400;
        private const int DefaultWidthNormalMode = 800;
        private const int DefaultHeightNormalMode = 600;

        private const bool DeepDiagnosticsOn = false;
        /// <summary>
        /// Fixed at construction. It decides whether IsHandleCreated also needs Visible, whether
        /// DetailsHeight is saved, whether OnLoadCustom is raised on load and whether queued panel
        /// actions run at once.
        /// </summary>
        private readonly bool isModal;
        private bool visible;
        private string name;

        private string currentUser;
        private string currentUserProfilePicture;
        private bool isCurrentUserVisible = true;

        private bool canSelectVault = true;

        /// <summary>
        /// Zero or less means no compact width has been set yet; the WidthCompactMode getter then
        /// falls back to the tree width and stores it here.
        /// </summary>
        private int widthCompactMode;

        private bool canSelectTab = true;

        private bool treeIsHidden;
        private bool revisionDetailsIsHidden;
        private MenuItemViewModelBase selectedVaultItem;
        /// <summary>
        /// Set by the Loaded and Unloaded commands; volatile so that a read on another thread sees
        /// the latest value.
        /// </summary>
        private volatile bool isHandleCreated;
        private AbstractMainTabModel selectedTab;
        /// <summary>
        /// Gate for OnShowPerformActions; this class only ever sets it to true, in OnFinishLoading.
        /// </summary>
        private bool hasFinishedLoaded;
        private IFolderViewMain folderView;
        /// <summary>
        /// View mode of the first tab from before a switch to Flat, restored by ResetModalLayout;
        /// it holds the enum default until ApplySimpleLayout first stores a value.
        /// </summary>
        private MainTabViewMode lastViewMode;
        private bool isServerLoginVisible;
        private ILibraryHealth libraryHealth;
        private object mainHeaderPluginView;
        /// <summary>
        /// True only while DoRefreshVault raises OnRefreshRequest, so that reselecting the current
        /// vault during that call is treated as a full vault change instead of a presenter refresh.
        /// </summary>
        private bool forceRefresh;

        private enum VaultMenuIcon { Enterprise = 0xD8 }

        public ICommand LoadedCommand { get; }

        public ICommand UnloadedCommand { get; }

        public ICommand PreviewDropCommand { get; }

        public ICommand VaultSelectedCommand { get; }

        public NavigatorViewModel BreadcrumbViewModel { get; }

        public ObservableCollection<AbstractMainTabModel> Tabs { get; }

        public HistoryNavigationViewModel HistoryNavigationViewModel { get; }

        public FoldersTreeViewModel FolderTreeViewModel { get; }

        /// <summary>
        /// Each event starts with an empty delegate, so it can be raised without a null check.
        /// </summary>
        public event System.EventHandler OnLoadCustom = delegate { };
        public event System.EventHandler OnError = delegate { };
        public event System.EventHandler HandleCreated = delegate { };
        public event System.EventHandler OnRefreshRequest = delegate { };
        public event System.EventHandler OnRefreshCurrentPresenter = delegate { };
        public event System.EventHandler<MoveFoldersEventArgs> OnMoveFolders = delegate { };
        public event System.EventHandler<VaultItemSelectedEventArgs> OnVaultSelectionChange = delegate { };
        public event Action<IAggregatorPlugin, ViewActionArg> OnViewAction = delegate { };
        public event Action<IAggregatorPlugin> OnSwitchPlugin = delegate { };
        public event Action<IView> FolderViewChanged = delegate { };

        /// <summary>
        /// Entries appended after the vaults in the drop-down. Selecting one raises
        /// OnVaultSelectionChange with its tag but leaves SelectedVaultItem unchanged.
        /// </summary>
        private readonly List<MenuHighlightableItemViewModel> systemMenuItems = new List<MenuHighlightableItemViewModel>();
        public ObservableCollection<MenuHighlightableItemViewModel> VaultItems { get; } = new ObservableCollection<MenuHighlightableItemViewModel>();
        /// <summary>
        /// Busy while the drop-down is rebuilt; DoVaultSelection ignores clicks during that time.
        /// </summary>
        private readonly BusyMonitor vaultsRefreshMonitor = new BusyMonitor();
        /// <summary>
        /// Busy while SelectTab runs, so a ShowTab call that arrives during a tab switch is
        /// dropped.
        /// </summary>
        private readonly BusyMonitor switchTabMonitor = new BusyMonitor();

        /// <summary>
        /// Dispatcher of the thread that constructs the view model; Invoke marshals delegates onto
        /// it.
        /// </summary>
        private readonly Dispatcher uiDispatcher = Dispatcher.CurrentDispatcher;
        
        /// <summary>
        /// A requested panel set that contains neither of these panels switches the window to
        /// compact, flat layout.
        /// </summary>
        private readonly TVaultExplorerPanels[] nonCompactPanels = { TVaultExplorerPanels.vepFolders, TVaultExplorerPanels.vepPreview };
        private readonly List<TVaultExplorerPanels> visiblePanels = new List<TVaultExplorerPanels>();
        /// <summary>
        /// Layout steps waiting for the window to be shown. Each QueueActionOnShow call replaces
        /// the whole list instead of appending to it.
        /// </summary>
        private readonly List<Action> actionsOnShow = new List<Action>();
        private int detailsHeight = DefaultHeightNormalMode;

        /// <summary>
        /// The tree model is created first because the breadcrumb navigator wraps it; the folders
        /// tab itself is created later by InitFoldersTab.
        /// </summary>
        public MainViewModel(bool isModal = false)
        {
            this.isModal = isModal;
            FolderTreeViewModel = new FoldersTreeViewModel();
            BreadcrumbViewModel = new NavigatorViewModel(new BreadrampsNavigator(FolderTreeViewModel));
            HistoryNavigationViewModel = new HistoryNavigationViewModel();
            Tabs = new ObservableCollection<AbstractMainTabModel>();

            VaultSelectedCommand = new RelayCommand<MenuHighlightableItemViewModel>(DoVaultSelection);
            LoadedCommand = new RelayCommand<object>(DoHandleLoaded);
            UnloadedCommand = new RelayCommand<object>(DoHandleUnloaded);
            PreviewDropCommand = new RelayCommand<DragEventArgs>(DoHandlePreviewDrop);

            BreadcrumbViewModel.RefreshCommand = new RelayCommand<object>(DoRefreshVault);
            // Keeps the breadcrumb path in step with the tree only while the folders tab is
            // selected; other tabs manage their own path.
            FolderTreeViewModel.OnSelectionChanged += (s, e) =>
                {
                    if (SelectedTab == FoldersViewModel)
                        BreadcrumbViewModel.Path = FolderTreeViewModel.SelectedNodePath();
                };

            IsVaultSelectionVisible = true;
            IsContentVaultHintVisible = true;
        }

        public AbstractMainTabModel SelectedTab
        {
            get => selectedTab;
            // Every assignment goes through SelectTab, which deactivates the old tab and rewires
            // the breadcrumb and plugin events.
            set => SelectTab(value);
        }

        /// <summary>
        /// Builds the folders tab view and model, adds it as the first tab and selects it, then
        /// shows any folder view already assigned. It runs only when Tabs is empty, so the folders
        /// tab always sits at index 0.
        /// </summary>
        private void InitFoldersTab()
        {
            FoldersView = new FoldersTabView();
            FoldersViewModel = new FoldersTabViewModel
            {
                MainTabView = FoldersView,
                FoldersTreeModel = FolderTreeViewModel
            };

            FoldersView.DataContext = FoldersViewModel;

            Tabs.Add(FoldersViewModel);

            SelectedTab = FoldersViewModel;

            ShowDefaultView();
        }

        /// <summary>
        /// Runs the action at once if the folders view is already loaded, and otherwise when it
        /// loads. The handler stays attached, so the action also runs on each later Loaded raise.
        /// </summary>
        public void ExecuteWhenFoldersViewLoaded(Action action)
        {
            if (Tabs.Any() == false)
                InitFoldersTab();

            if (FoldersView.IsLoaded)
            {
                action();
                return;
            }

            FoldersView.Loaded += (obj, args) => action();
        }

        public IFolderViewMain FolderView
        {
            get => folderView;
            // SetAndRun receives ShowDefaultView as the follow-up, which pushes the new folder
            // view into the folders tab.
            set => SetAndRun(ref folderView, value, ShowDefaultView);
        }

        /// <summary>
        /// A non-modal window counts as created once loaded; a modal one must also be Visible.
        /// </summary>
        public bool IsHandleCreated => isHandleCreated && (visible || isModal == false);

        public object ViewContent { get; set; }

        public object MainHeaderPluginView
        {
            get => mainHeaderPluginView;
            set => Set(ref mainHeaderPluginView, value);
        }

        IPathNavigator IMainViewModel.Breadcrumb => BreadcrumbViewModel;

        IHistoryNavigation IMainViewModel.HistoryNavigation => HistoryNavigationViewModel;

        ITreePresenter IMainViewModel.TreePresenter => FolderTreeViewModel;

        public IEDMS_Vault CurrentVault { get; set; }

        public MenuItemViewModelBase SelectedVaultItem
        {
            get => selectedVaultItem;
            set => SetSelectedVaultItem(value);
        }

        public string Name
        {
            get => name;
            set => Set(ref name, value);
        }

        public bool Visible
        {
            get => visible;
            set => Set(ref visible, value);
        }

        public string CurrentUser
        {
            get => currentUser;
            set => Set(ref currentUser, value);
        }

        /// <summary>
        /// Derived from the picture path, so the CurrentUserProfilePicture setter raises this name
        /// as well.
        /// </summary>
        public bool HasProfilePicture => !string.IsNullOrWhiteSpace(CurrentUserProfilePicture);

        public string CurrentUserProfilePicture
        {
            get => currentUserProfilePicture;
            set => SetAndNotifyChangedProperties(ref currentUserProfilePicture, value, nameof(CurrentUserProfilePicture), nameof(HasProfilePicture));
        }

        public bool IsCurrentUserVisible
        {
            get => isCurrentUserVisible;
            set => SetAndNotifyChangedProperties(ref isCurrentUserVisible, value, nameof(IsCurrentUserVisible), nameof(IsFirstGridRowVisible));
        }

        public bool CanSelectVault
        {
            get => canSelectVault;
            set => SetAndNotifyChangedProperties(ref canSelectVault, value, nameof(CanSelectVault), nameof(IsFirstGridRowVisible));
        }

        /// <summary>
        /// Any one of the three flags shows the row. Changes to
        /// HistoryNavigationViewModel.IsVisible do not notify this property, so the layout methods
        /// raise it explicitly.
        /// </summary>
        public bool IsFirstGridRowVisible => IsCurrentUserVisible || HistoryNavigationViewModel.IsVisible || CanSelectVault;

        public bool CanSelectTab
        {
            get => canSelectTab;
            set => Set(ref canSelectTab, value);
        }

        /// <summary>
        /// Raises no change for itself; it hides the vault selector and turns off breadcrumb search
        /// while compact.
        /// </summary>
        public bool IsCompactMode
        {
            get => isCompactMode;
            set
            {
                isCompactMode = value;
                IsVaultSelectionVisible = !value;
                BreadcrumbViewModel.IsSearchSupported = !value;
            }
        }

        public bool IsVaultSelectionVisible
        {
            get => isVaultSelectionVisible;
            set => Set(ref isVaultSelectionVisible, value);
        }

        public int CurrentTreeWidth
        {
            get => (int)FolderTreeViewModel.Width;
            set => FolderTreeViewModel.Width = value;
        }

        /// <summary>
        /// Example: with the field at 0 and a tree width of 220, the getter returns 220 and stores
        /// it, so the compact width follows the tree until it is set.
        /// </summary>
        public int WidthCompactMode
        {
            get
            {
                if (widthCompactMode <= 0)
                {
                    return widthCompactMode = CurrentTreeWidth;
                }

                return widthCompactMode;
            }
            set
            {
                // In compact mode the tree fills the panel, so a positive width that differs from
                // the tree is also applied to the tree. For example, setting 400 while the tree is
                // 220 resizes the tree to 400.
                UnconditionalSet(ref widthCompactMode, value);
                if (IsCompactMode && value > 0 && value != CurrentTreeWidth)
                {
                    CurrentTreeWidth = value;
                }
            }
        }

        public int WidthNormalMode { get; set; }

        /// <summary>
        /// Reads the width of the current mode. Writes go through SetWidth, and OnPropertyChanged
        /// then stores Width back into the same mode's field.
        /// </summary>
        public int Width
        {
            get => IsCompactMode ? WidthCompactMode : WidthNormalMode;
            set => SetWidth(value);
        }

        public int Height
        {
            get => DetailsHeight;
            set => DetailsHeight = value;
        }

        /// <summary>
        /// Height is an alias, so both names are raised. The override of OnPropertyChanged copies
        /// the new value to every tab.
        /// </summary>
        public int DetailsHeight
        {
            get => detailsHeight;
            set
            {
                UnconditionalSet(ref detailsHeight, value);
                OnPropertyChanged(nameof(Height));
            }
        }

        public bool TreeIsHidden
        {
            get => treeIsHidden;
            set => Set(ref treeIsHidden, value);
        }

        public bool RevisionDetailsIsHidden
        {
            get => revisionDetailsIsHidden;
            set => Set(ref revisionDetailsIsHidden, value);
        }

        public FoldersTabViewModel FoldersViewModel { get; private set; }

        public FoldersTabView FoldersView { get; private set; }

        public IAggregatorPlugin GetCurrentPlugin() => GetCurrentTabPlugin();

        /// <summary>
        /// Returns null for the folders tab or any tab that is not an IAggregatedPlugin. Callers
        /// treat null as the signal to handle tree toggling and reloads here.
        /// </summary>
        public IAggregatorPlugin GetCurrentTabPlugin()
        {
            var aggregatedPlugin = SelectedTab as IAggregatedPlugin;
            return aggregatedPlugin?.Aggregator;
        }

        public object Invoke(Delegate methodInvoker)
        {
            return DispatcherExtension.InvokeUiDelegate(uiDispatcher, methodInvoker);
        }

        /// <summary>
        /// Does nothing unless the assigned folder view is also an IView.
        /// </summary>
        public void ShowDefaultView()
        {
            if (folderView is IView view)
            {
                ShowView(view);
            }
        }

        /// <summary>
        /// An empty name selects the first tab. Otherwise it matches a plugin's tree-node name
        /// case-sensitively under the current culture, then falls back to a tab display name
        /// ignoring case; with no match the selection stays as it is.
        /// </summary>
        public void ShowTab(string nodeName = "")
        {
            // Skips the call when it arrives while SelectTab is already running.
            if (switchTabMonitor.IsBusy) return;

            if (string.IsNullOrWhiteSpace(nodeName))
            {
                SelectedTab = Tabs.FirstOrDefault();
            }
            else
            {
                var plugin = Tabs.OfType<IAggregatedPlugin>().FirstOrDefault(p =>
                    string.Equals(p.Aggregator.DisplayNameTreeNode, nodeName, StringComparison.CurrentCulture)) as AbstractMainTabModel;

                plugin ??= Tabs.FirstOrDefault(t => string.Equals(t.DisplayNameTab, nodeName, StringComparison.OrdinalIgnoreCase));

                if (plugin != null)
                {
                    SelectedTab = plugin;
                }
            }
        }

        /// <summary>
        /// Does nothing until the folders tab exists. Compact mode keeps the details header hidden
        /// even when the view supplies one.
        /// </summary>
        public void ShowView(IView view)
        {
            if (FoldersViewModel != null)
            {
                FoldersViewModel.DataView = view;
                FoldersViewModel.FolderDetailsHeader.Context = (view as IViewWithHeaderPanel)?.HeaderView;

                if (IsCompactMode) FoldersViewModel.FolderDetailsHeader.IsVisible = false;

                FolderViewChanged(view);
            }
        }

        public void ShowViewHeader(IViewWithHeaderPanel view)
        {
            if (FoldersViewModel != null)
            {
                FoldersViewModel.FolderDetailsHeader.Context = view?.HeaderView;
                FolderViewChanged(view);
            }
        }

        public void ClearHistoryNavigation()
        {
            HistoryNavigationViewModel.ClearHistory();
            BreadcrumbViewModel.ClearHistory();
        }

        /// <summary>
        /// Marks loading as done and runs any layout actions queued before this point.
        /// </summary>
        public void OnFinishLoading()
        {
            Logger.DebugIf(false, $"MainUserViewModel.{nameof(OnFinishLoading)}()");

            hasFinishedLoaded = true;
            OnShowPerformActions();
        }

        /// <summary>
        /// Replaces anything queued earlier with this single action.
        /// </summary>
        public void QueueActionOnShow(Action action)
        {
            actionsOnShow.Clear();
            actionsOnShow.Add(action);
        }

        /// <summary>
        /// A set containing only revision details is ignored and leaves the queue and visiblePanels
        /// untouched. Any set without folders or preview gives compact mode, with width and flat
        /// layout queued; otherwise normal mode restores width, layout, revision details and the
        /// tree.
        /// </summary>
        public void QueueActionOnShow(TVaultExplorerPanelsSet panels)
        {
            if (panels.Count == 1 && panels.First() == TVaultExplorerPanels.vepRevisionDetails) return;

            visiblePanels.Clear();
            visiblePanels.AddRange(panels);
            actionsOnShow.Clear();

            var isFlat = panels.Overlaps(nonCompactPanels) == false;

            if (isFlat)
            {
                IsCompactMode = true;
                actionsOnShow.Add(ApplyWidth);
                actionsOnShow.Add(ApplySimpleLayout);
            }
            else
            {
                IsCompactMode = false;
                actionsOnShow.Add(ApplyWidth);
                actionsOnShow.Add(ResetModalLayout);
                actionsOnShow.Add(ShowRevisionDetails);
                actionsOnShow.Add(() => ShowHideTree(true));
            }

            // A modal window that is already showing will not be shown again, so the actions are
            // run now.
            if (isModal && Visible)
            {
                OnShowPerformActions();
            }
        }

        /// <summary>
        /// Assigning the mode's own stored width raises Width, so the view resizes to the saved
        /// value for the newly chosen mode.
        /// </summary>
        private void ApplyWidth()
        {
            Width = IsCompactMode ? WidthCompactMode : WidthNormalMode;
        }

        /// <summary>
        /// Hides the user, history and vault-selection row, locks tab selection and switches all
        /// tabs to Flat.
        /// </summary>
        private void ApplySimpleLayout()
        {
            IsCurrentUserVisible = false;
            HistoryNavigationViewModel.IsVisible = false;
            CanSelectVault = false;
            OnPropertyChanged(nameof(IsFirstGridRowVisible));

            CanSelectTab = false;
            var tabModel = Tabs.FirstOrDefault();
            // Stores the mode only when it is not already Flat, so a second flat request does not
            // overwrite the mode that ResetModalLayout must restore.
            if (tabModel != null && tabModel.ViewMode != MainTabViewMode.Flat)
            {
                lastViewMode = tabModel.ViewMode;
            }

            SetViewMode(MainTabViewMode.Flat);

            // Clearing and then restoring the selection forces SelectTab to raise its change
            // again, with the headers hidden in between.
            SelectedTab = null;

            if (tabModel != null)
            {
                tabModel.FolderDetailsHeader.IsVisible = false;
                tabModel.PluginHeader.IsVisible = false;
            }

            SelectedTab = tabModel;
        }

        private void SetViewMode(MainTabViewMode value)
        {
            foreach (var tab in Tabs)
            {
                tab.ViewMode = value;
            }
        }

        /// <summary>
        /// Reverses ApplySimpleLayout: it restores the header row, tab selection and the saved view
        /// mode, shows both headers on the first tab and reselects that tab.
        /// </summary>
        private void ResetModalLayout()
        {
            IsCurrentUserVisible = true;
            HistoryNavigationViewModel.IsVisible = true;
            CanSelectVault = true;
            OnPropertyChanged(nameof(IsFirstGridRowVisible));

            CanSelectTab = true;

            SetViewMode(lastViewMode);

            SelectedTab = null;

            var tabModel = Tabs.FirstOrDefault();
            tabModel.FolderDetailsHeader.IsVisible = true;
            tabModel.PluginHeader.IsVisible = true;

            SelectedTab = tabModel;
        }

        public bool Focused
        {
            get => focused;
            set => Set(ref focused, value);
        }

        public ServerLoginViewModel ServerLoginViewModel { get; private set; }

        public bool IsServerLoginVisible
        {
            get => isServerLoginVisible;
            set => Set(ref isServerLoginVisible, value);
        }

        private ICommand closeContentVaultHintCommand;
        private bool focused;
        private bool isCompactMode;
        private bool isVaultSelectionVisible;

        public bool IsContentVaultHintVisible
        {
            get => isContentVaultHintVisible;
            set => Set(ref isContentVaultHintVisible, value);
        }
        
        /// <summary>
        /// Created on first use and reused after that; it only hides the hint.
        /// </summary>
        public ICommand CloseContentVaultCommand
            => closeContentVaultHintCommand ??= new SimpleCommand(() => IsContentVaultHintVisible = false);

        private ICommand contentVaultLearnMoreCommand;
        private bool isContentVaultHintVisible;
        
        public ICommand ContentVaultLearnMoreCommand =>
            contentVaultLearnMoreCommand ??= new SimpleCommand(PartSearchPromotionDialog.Show);

        /// <summary>
        /// Returns Focused, which has just been set to true.
        /// </summary>
        public bool Focus()
        {
            Focused = true;
            return Focused;
        }

        /// <summary>
        /// Does nothing when the selected item already carries this vault ID, compared ignoring
        /// case. Otherwise it prefers MenuItemViewModel entries, then any item. When nothing
        /// matches, null is selected, which clears SelectedVaultItem without raising a vault event.
        /// </summary>
        public void TriggerVaultSelection(string vaultGuid, object argument)
        {
            if (!string.Equals(((VaultItemSelectedEventArgs) SelectedVaultItem?.Tag)?.ID, vaultGuid, StringComparison.OrdinalIgnoreCase))
            {
                var predicate = new VaultItemIDPredicate(vaultGuid);
                var itemToSelect = VaultItems.OfType<MenuItemViewModel>().FirstOrDefault(predicate.Accepted)
                    ?? VaultItems.FirstOrDefault(predicate.Accepted);

                // The argument is placed on the tag before selection, so OnVaultSelectionChange
                // handlers can read it from the event args.
                if (itemToSelect != null)
                {
                    ((VaultItemSelectedEventArgs) itemToSelect.Tag).Argument = argument;
                }

                SetSelectedVaultItem(itemToSelect);
            }
        }

        public void SavePreferences(IOptionsWriter writer, string iniSection, bool isDebugPrintIniData)
        {
            // Refreshes the DPI factor first so that every conversion below uses the current
            // scaling.
            WinFormsWpfInteroperabilityHelper.ResetDpiFactor();
            // In compact mode the tree width equals the panel width, so only the normal-mode tree
            // width is saved.
            if (IsCompactMode == false)
                writer.WriteInteger(iniSection, "TreePanelWidth",
                    WinFormsWpfInteroperabilityHelper.GetWidthInPixelsFromDips(CurrentTreeWidth));
            writer.WriteInteger(iniSection, "PanelWidthCompactMode",
                WinFormsWpfInteroperabilityHelper.GetWidthInPixelsFromDips(WidthCompactMode));
            writer.WriteInteger(iniSection, "PanelWidthNormalMode",
                WinFormsWpfInteroperabilityHelper.GetWidthInPixelsFromDips(WidthNormalMode));
            // Details height is saved only for modal windows, matching LoadPreferences, which
            // reads it only when modal.
            if (isModal)
                writer.WriteInteger(iniSection, "DetailsHeight",
                    WinFormsWpfInteroperabilityHelper.GetHeightInPixelsFromDips(DetailsHeight));
            writer.WriteInteger(iniSection, "LayoutOneHide", TreeIsHidden ? 1 : 0);
            writer.WriteInteger(iniSection, "LayoutTwoHide", RevisionDetailsIsHidden ? 1 : 0);

            if (isDebugPrintIniData)
                Logger.Debug(" -- LL SaveToIni {0} loaded total width: {1}; CompactModeWidth: {2}; IsLayout1: {3}; IsLayout2: {4}",
                    iniSection,
                    WidthNormalMode,
                    WidthCompactMode,
                    TreeIsHidden,
                    RevisionDetailsIsHidden);
        }

        /// <summary>
        /// The isModal parameter shadows the field, so here the caller's value decides whether the
        /// details height or the hide flags are loaded.
        /// </summary>
        public void LoadPreferences(IOptionsReader reader, string iniSection, bool isModal, bool isDumpDebugInfo)
        {
            WinFormsWpfInteroperabilityHelper.ResetDpiFactor();
            if (IsCompactMode == false)
            {
                var newTreeWidth = (int)(WinFormsWpfInteroperabilityHelper.GetWidthInDipsFromPixels(reader.ReadInteger(iniSection, "TreePanelWidth", DefaultTreeWidthNormalMode)));

                // A zero or negative stored width, or one equal to the current tree width, leaves
                // the tree alone.
                if (newTreeWidth > 0 && newTreeWidth != CurrentTreeWidth)
                {
                    CurrentTreeWidth = newTreeWidth;
                }
            }

            // Goes through the WidthCompactMode setter, which also resizes the tree when already
            // in compact mode.
            WidthCompactMode = (int)WinFormsWpfInteroperabilityHelper.GetWidthInDipsFromPixels(reader.ReadInteger(iniSection, "PanelWidthCompactMode", DefaultWidthCompactMode));

            WidthNormalMode = (int)WinFormsWpfInteroperabilityHelper.GetHeightInDipsFromPixels(reader.ReadInteger(iniSection, "PanelWidthNormalMode", DefaultWidthNormalMode));

            if (isModal)
            {
                DetailsHeight = (int)WinFormsWpfInteroperabilityHelper.GetHeightInDipsFromPixels(reader.ReadInteger(iniSection, "DetailsHeight", DefaultHeightNormalMode));
            }
            else
            {
                TreeIsHidden = reader.ReadInteger(iniSection, "LayoutOneHide", 0) == 1;
                RevisionDetailsIsHidden = reader.ReadInteger(iniSection, "LayoutTwoHide", 0) == 1;
                // Non-modal windows apply the saved hide flags once shown; this replaces any
                // actions queued earlier.
                QueueActionOnShow(ApplySavedLayout);
            }

            if (isDumpDebugInfo)
                Logger.Debug(" -- LL LoadFromIni {0} NormalModeWidth: {1}; CompactModeWidth: {2}; IsLayout1: {3}; IsLayout2: {4}",
                    iniSection,
                    WidthNormalMode,
                    WidthCompactMode,
                    TreeIsHidden,
                    RevisionDetailsIsHidden);
        }

        /// <summary>
        /// Shows or hides the tree by its saved flag, but only ever hides revision details here,
        /// never shows them.
        /// </summary>
        public void ApplySavedLayout()
        {
            ShowHideTree(!TreeIsHidden);
            if (RevisionDetailsIsHidden)
            {
                HideRevisionDetails();
            }
        }

        /// <summary>
        /// While a plugin tab is active, the plugin gets a ToggleTree action and the visible
        /// argument is ignored. Otherwise setting TreeIsHidden recomputes every tab's view mode
        /// through OnPropertyChanged; a null argument then changes nothing.
        /// </summary>
        private void ShowHideTree(bool? visible = null)
        {
            var plugin = GetCurrentPlugin();
            if (plugin != null)
            {
                OnViewAction(plugin, new ViewActionArg { Action = ViewAction.ToggleTree });
                return;
            }
            if (visible != null)
            {
                TreeIsHidden = !visible.Value;
            }
        }

        /// <summary>
        /// Calls through FolderView without a null check, so it needs a folder view to be assigned
        /// first.
        /// </summary>
        private void ShowRevisionDetails()
        {
            FolderView.ShowRevisionDetails();
        }

        private void HideRevisionDetails()
        {
            FolderView.HideRevisionDetails();
        }

        /// <summary>
        /// The flag is set before HandleCreated is raised so that handlers already see
        /// IsHandleCreated as true. A new login view model is created on each load and announced
        /// for binding.
        /// </summary>
        private void DoHandleLoaded(object obj)
        {
            isHandleCreated = true;
            HandleCreated(this, EventArgs.Empty);
            if (isModal)
                OnLoadCustom?.Invoke(this, EventArgs.Empty);
            ServerLoginViewModel = ServerLoginViewModelFactory.Create();
            RaisePropertyChanged(nameof(ServerLoginViewModel));
        }

        private void DoHandleUnloaded(object obj)
        {
            isHandleCreated = false;
        }

        /// <summary>
        /// Only file drops are handled. For example, paths A and B become
        /// LibraryPath1=A|LibraryPath2=B.
        /// </summary>
        private void DoHandlePreviewDrop(DragEventArgs e)
        {
            if (e.Data.GetData(DataFormats.FileDrop) is not string[] paths)
                return;

            var cmd = "LibraryMigrator:MigrateLibraryList";

            var cmdParam = string.Join("|", paths.Select((path, i) => $"LibraryPath{i + 1}={path}"));

            // The command is sent later through the dispatcher at Input priority, after this drop
            // handler returns. The drop is marked handled only when the router reports the command
            // as enabled; otherwise normal drop handling goes on.
            if (Utils.MessageRouterGetCommandEnabled(cmd, cmdParam, null))
            {
                Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                {
                    Utils.MessageRouterSendCommandToModule(cmd, cmdParam, null);
                }), DispatcherPriority.Input);

                e.Handled = true;
            }
        }

        /// <summary>
        /// Before OnFinishLoading this returns at once and keeps the queue. Afterwards it runs the
        /// actions in order, empties the queue and sets Visible, which refreshes the login view
        /// model through OnPropertyChanged.
        /// </summary>
        public void OnShowPerformActions()
        {
            Logger.DebugIf(false, $"MainUserViewModel.{nameof(OnShowPerformActions)}()");

            if (hasFinishedLoaded == false)
            {
                return;
            }

            foreach (var action in actionsOnShow)
            {
                action();
            }

            actionsOnShow.Clear();
            Visible = true;
        }

        public void AddHeaderPluginControl(IView view)
        {
            MainHeaderPluginView = view?.ViewContent;
        }

        /// <summary>
        /// A window that is not yet created is made Visible first, which lets a loaded modal window
        /// pass the IsHandleCreated check below.
        /// </summary>
        public void AddMainTab(IAggregatorPlugin pluginsAggregator, string id)
        {
            Logger.DebugIf(false, $"MainUserViewModel.{nameof(AddMainTab)}(agrgr, id:{id})");

            if (IsHandleCreated == false) Visible = true;

            var aggregator = pluginsAggregator as IAggregatorPluginEx;
            if (aggregator == null)
            {
                return;
            }

            var mainTabModel = aggregator.GetAggregatedPlugin(id) as AbstractMainTabModel;
            // The tab is not added when the aggregator has no such plugin, the tab name is blank,
            // or the window is still not created.
            if (mainTabModel == null || string.IsNullOrWhiteSpace(aggregator.DisplayNameTab) || IsHandleCreated == false)
            {
                return;
            }

            if (Tabs.Any() == false) InitFoldersTab();

            // Tabs are deduplicated by display name. After an add, the first tab (folders) is
            // selected again rather than the new one.
            if (Tabs.Any(t => t.DisplayNameTab == mainTabModel.DisplayNameTab) == false)
            {
                Tabs.Add(mainTabModel);
                SelectedTab = Tabs.First();
            }
        }

        /// <summary>
        /// Only works when ViewContent supports ISupportInitialize; otherwise it does nothing, as
        /// does ResumeLayout.
        /// </summary>
        public void SuspendLayout()
        {
            (ViewContent as ISupportInitialize)?.BeginInit();
        }

        public void ResumeLayout()
        {
            (ViewContent as ISupportInitialize)?.EndInit();
        }

        private string GetExtractHostWithPort(string url)
        {
            if (url == null)
                return url;

            var searchPatter = "://";
            var startIndex = url.IndexOf(searchPatter, StringComparison.Ordinal);
            var endIndex = url.IndexOf('/', startIndex + searchPatter.Length);

            if (endIndex == -1)
                return url;

            return url.Substring(0, endIndex);
        }

        /// <summary>
        /// Rebuilds the drop-down inside a busy block so that DoVaultSelection ignores clicks
        /// meanwhile, then picks the vault to select and assigns it only after the block ends.
        /// </summary>
        public void InitializeVaultsDropDown(IEnumerable<IEDMS_Vault> allVaults, object argument = null)
        {
            MenuItemViewModelBase selectedItem = null;

            if (Tabs.Any() == false) InitFoldersTab();

            using (vaultsRefreshMonitor.DeclareBusyBlock())
            {
                VaultItems.Clear();
                MenuItemViewModelBase enterpriseMenuItem = null;

                var contentVaultMenuItems = new ObservableCollection<MenuHighlightableItemViewModel>();

                foreach (var vault in allVaults)
                {
                    var menuItemViewModel = new MenuHighlightableItemViewModel
                    {
                        Header = vault.GetHRID(),
                        SubHeader = GetExtractHostWithPort(vault.GetServiceURL()),
                        Tag = new VaultItemSelectedEventArgs { Vault = vault, ID = vault.GetVaultGUID() },
                        Command = VaultSelectedCommand
                    };
                    // The item passes itself as the command parameter, which DoVaultSelection
                    // receives and selects.
                    menuItemViewModel.CommandParameter = menuItemViewModel;

                    // An enterprise vault gets the active icon key and becomes the fallback
                    // selection; with several, the last one wins.
                    if (EDMS.IsVaultEnterprise(vault))
                    {
                        enterpriseMenuItem = menuItemViewModel;
                        menuItemViewModel.SelectorKey = GetServerIconSelectorKey(vault, true);
                    }
                    else
                    {
                        menuItemViewModel.SelectorKey = GetServerIconSelectorKey(vault, false);
                    }

                    // Items for vaults that are not content vaults also go into this list, which
                    // becomes the only selection pool when content vaults are not accessible.
                    if (!VaultManager.CheckIsContentVault(vault))
                    {
                        contentVaultMenuItems.Add(menuItemViewModel);
                    }

                    VaultItems.Add(menuItemViewModel);
                }

                // System entries always follow the vaults in the list.
                foreach (var item in systemMenuItems)
                {
                    VaultItems.Add(item);
                }

                if (allVaults.Any())
                {
                    var usedItemsSource = VaultManager.Instance.IsContentVaultAccessible ? VaultItems : contentVaultMenuItems;

                    // Prefers the enterprise vault reported by the server manager, then the
                    // current vault. When neither gives an ID, the enterprise item found above is
                    // selected, which may be null.
                    var vaultGUID = DXP.IEDMS_DXPServerManagerHelper.GetEnterpriseVault(EDP.Utils.GetDXPServerManager())?.GetVaultGUID() ?? CurrentVault?.GetVaultGUID();
                    if (string.IsNullOrWhiteSpace(vaultGUID))
                    {
                        selectedItem = enterpriseMenuItem;
                    }
                    else
                    {
                        selectedItem = usedItemsSource
                            .FirstOrDefault(new VaultItemIDPredicate(vaultGUID).Accepted);
                    }
                }

                if (selectedItem != null)
                {
                    ((VaultItemSelectedEventArgs) selectedItem.Tag).Argument = argument;
                }
            }

            // Assigned outside the busy block, so the selection is handled like a normal vault
            // change.
            SelectedVaultItem = selectedItem;
        }

        /// <summary>
        /// Only MenuItemViewModel entries are checked, so other item types in VaultItems never
        /// count as a match.
        /// </summary>
        public bool VaultItemsContains(string vaultGUID)
        {
            return VaultItems.OfType<MenuItemViewModel>().Any(new VaultItemIDPredicate(vaultGUID).Accepted);
        }

        /// <summary>
        /// A missing AFS manager counts as not a workspace, which gives one of the server keys.
        /// </summary>
        private string GetServerIconSelectorKey(IEDMS_Vault vault, bool isActive)
        {
            var isWorkspace = EDP.Utils.GetAFSManager()?.IsWorkspace(vault) ?? false;

            if (isWorkspace)
            {
                return isActive ? "MainMenuWorkspaceActiveKey" : "MainMenuWorkspaceKey";
            }

            return isActive ? "MainMenuServerActiveKey" : "MainMenuServerKey";
        }

        /// <summary>
        /// Selecting a content vault while that option is disabled shows the promotion dialog
        /// instead of changing the vault.
        /// </summary>
        private void DoVaultSelection(MenuHighlightableItemViewModel arg)
        {
            var selectedValue = arg.Tag as VaultItemSelectedEventArgs;
            if (selectedValue != null
                && VaultManager.CheckIsContentVault(selectedValue.Vault)
                && !VaultManager.IsContentVaultOptionEnable)
            {
                PartSearchPromotionDialog.Show();
                return;
            }

            // Clicks that arrive during a drop-down rebuild are ignored.
            if (vaultsRefreshMonitor.IsBusy)
            {
                return;
            }

            SelectedVaultItem = arg;
        }

        public IProjectDetailsControl CreateProjectDetailsControl()
        {
            return new ProjectDetailsView(null).ViewModel;
        }

        /// <summary>
        /// The instance is kept so that login, logout and portal notifications can reset its cached
        /// data.
        /// </summary>
        public ILibraryHealth CreateLibraryHealthControl()
        {
            libraryHealth = new LibraryHealthView(null).ViewModel;
            return libraryHealth;
        }

        public IFolderMenuBuilder CreateFolderMenuBuilder()
        {
            return new FolderMenuBuilder(FolderTreeViewModel);
        }

        public void SetSearchProvider(string genericSearchId, IVaultExplorerSearchProvider searchProvider)
        {
            BreadcrumbViewModel.GenericSearchId = genericSearchId;
            BreadcrumbViewModel.SearchProvider = searchProvider;
        }

        /// <summary>
        /// Only server setup changes are handled. The login overlay shows when the server is
        /// disconnected and content vaults are not accessible.
        /// </summary>
        public void NotifyFromVault(Notification notification)
        {
            if (notification.Type == NotificationTypes.ServerSetupChanged)
            {
                IsServerLoginVisible = !EDP.Utils.GetDXPServerManager().IsConnected()
                                       && !VaultManager.Instance.IsContentVaultAccessible;
            }
        }

        /// <summary>
        /// When disconnected or there is no server manager, the overlay follows content-vault
        /// access alone. When connected with a current vault, it shows only for an inaccessible
        /// content vault. When connected without a vault, it falls back to content-vault access.
        /// </summary>
        private void UpdateIsServerLoginVisible()
        {
            if (EDP.Utils.GetDXPServerManager() is null || EDP.Utils.GetDXPServerManager().IsConnected() == false)
            {
                IsServerLoginVisible = !VaultManager.Instance.IsContentVaultAccessible;
                return;
            }

            if (CurrentVault is not null)
            {
                IsServerLoginVisible = VaultManager.CheckIsContentVault(CurrentVault)
                                       && !VaultManager.Instance.IsContentVaultAccessible;
                return;
            }

            IsServerLoginVisible = !VaultManager.Instance.IsContentVaultAccessible;
        }

        public void NotifyFromSystem(ITypedNotification notification)
        {
            int notificationCode = notification.GetNotificationCode();
            string notificationType = notification.GetNotificationType();

            switch (notificationType)
            {
                // These portal codes recompute the login overlay, and code 1 also clears cached
                // library health data. The login view model is refreshed only while the overlay is
                // shown.
                case RT_ClientServerInterface.Consts.cPortalNotification:
                    switch (notificationCode)
                    {
                        case 1:
                        case 9:
                        case 15:
                        case 20:
                            if (notificationCode == 1)
                            {
                                this.libraryHealth?.ResetCachedData(clearFoundLibraryName: false);
                            }

                            IsServerLoginVisible = !EDP.Utils.GetDXPServerManager().IsConnected()
                                                   && !VaultManager.Instance.IsContentVaultAccessible;
                            if (IsServerLoginVisible == false)
                                break;
                            ServerLoginViewModel?.Refresh();
                            break;
                    }

                    return;
                case RT_ClientServerInterface.Consts.cSystemNotification:
                    switch (notificationCode)
                    {
                        // Login hides the overlay. Logout clears library health data, shows and
                        // refreshes the overlay, and resets the folder details view.
                        case NotificationCodes.SessionLogin:
                            IsServerLoginVisible = false;
                            break;
                        case NotificationCodes.SessionLogout:
                            this.libraryHealth?.ResetCachedData(clearFoundLibraryName: false);

                            IsServerLoginVisible = true;
                            ServerLoginViewModel?.Refresh();

                            FolderView?.FolderDetailsView?.Reset();
                            break;
                    }

                    return;
                case RT_ClientServerInterface.Consts.cEDM_Notification:
                    switch (notificationCode)
                    {
                        // Connection and vault changes use the fuller check in
                        // UpdateIsServerLoginVisible, which also takes the current vault into
                        // account.
                        case NotificationCodes.EDMConnectionStateChanged:
                        case NotificationCodes.EDMVaultChanged:
                            UpdateIsServerLoginVisible();
                            if (!IsServerLoginVisible)
                                break;
                            ServerLoginViewModel?.Refresh();
                            break;
                    }

                    break;
                case RT_ClientServerInterface.Consts.cDocumentNotification:
                    switch (notificationCode)
                    {
                        // When the available modules change, the folders of the current vault are
                        // fetched again; without a vault nothing happens.
                        case NotificationCodes.DocumentViewAvailableModulesChanged:
                            var vault = CurrentVault;
                            if (vault != null)
                            {
                                FolderTreeViewModel.BeginFetchFolders(vault.CreateAsyncContext(), false);
                            }

                            break;
                    }

                    break;
            }
        }

        /// <summary>
        /// With no current vault, the details view is first cleared to an empty state and then
        /// refreshed.
        /// </summary>
        public void Refresh()
        {
            if (CurrentVault == null)
            {
                FolderView?.FolderDetailsView?.SetState((IEDMS_Vault)null, null, null, null);
            }

            FolderView?.FolderDetailsView?.Refresh();
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            switch (propertyName)
            {
                // Stores the width in the field for the current mode, so a width raised from
                // outside SetWidth is still remembered per mode.
                case nameof(Width):
                    if (IsCompactMode) WidthCompactMode = Width;
                    else WidthNormalMode = Width;
                    break;
                case nameof(DetailsHeight):
                    // Iterates over a copy of Tabs, so handlers that change the collection do not
                    // break the loop.
                    foreach (var tab in Tabs.ToArray())
                    {
                        tab.DetailsHeight = DetailsHeight;
                    }
                    break;
                case nameof(TreeIsHidden):
                case nameof(RevisionDetailsIsHidden):
                    // Both hide flags feed one combined mode, which is applied to every tab.
                    var mode = CalculateViewMode();
                    foreach (var tab in Tabs.ToArray())
                    {
                        tab.ViewMode = mode;
                    }
                    break;
                case nameof(Visible):
                    if (Visible)
                    {
                        ServerLoginViewModel?.Refresh();
                    }
                    break;
            }
        }

        /// <summary>
        /// Combines flags onto Normal. For example, with both the tree and revision details hidden
        /// the result is Normal with TreeHidden and RevisionHidden set.
        /// </summary>
        private MainTabViewMode CalculateViewMode()
        {
            var mode = MainTabViewMode.Normal;
            if (TreeIsHidden) mode |= MainTabViewMode.TreeHidden;
            if (RevisionDetailsIsHidden) mode |= MainTabViewMode.RevisionHidden;

            return mode;
        }

        /// <summary>
        /// Clears the vault cache first. A plugin tab receives a Reload action instead of the
        /// refresh event.
        /// </summary>
        private void DoRefreshVault(object obj)
        {
            CurrentVault?.InvalidateCache();

            var plugin = GetCurrentPlugin();
            if (plugin != null)
            {
                OnViewAction(plugin, new ViewActionArg { Action = ViewAction.Reload });
                return;
            }
            // forceRefresh is set only for the duration of the event and is reset in finally even
            // if a handler throws.
            try
            {
                forceRefresh = true;
                OnRefreshRequest(this, EventArgs.Empty);
            }
            finally
            {
                forceRefresh = false;
            }
        }

        private void SetSelectedVaultItem(MenuItemViewModelBase value)
        {
            // System entries only raise the selection event; they never become the selected item
            // or change check marks.
            if (systemMenuItems.Contains(value))
            {
                var args = value.Tag as VaultItemSelectedEventArgs;
                if (args != null)
                {
                    OnVaultSelectionChange(this, args);
                }

                return;
            }

            var currentVaultItem = selectedVaultItem as MenuHighlightableItemViewModel;
            // Set returns false for the same item, so reselecting it does nothing. Otherwise the
            // previous item's check mark moves to the new one.
            if (Set(ref selectedVaultItem, value, nameof(SelectedVaultItem)))
            {
                if (value is MenuHighlightableItemViewModel vaultItem)
                {
                    if (currentVaultItem != null && currentVaultItem.IsChecked)
                        currentVaultItem.IsChecked = false;

                    vaultItem.IsChecked = true;
                }

                var newSelectedValue = selectedVaultItem?.Tag as VaultItemSelectedEventArgs;
                if (newSelectedValue != null)
                {
                    // Choosing the vault that is already current, outside a forced refresh, only
                    // refreshes the presenter. Anything else replaces CurrentVault and raises
                    // OnVaultSelectionChange.
                    if ((forceRefresh == false)
                        && CurrentVault is not null
                        && CurrentVault.GetVaultGUID() == newSelectedValue.ID)
                        OnRefreshCurrentPresenter(this, EventArgs.Empty);

                    else
                    {
                        CurrentVault = newSelectedValue.Vault;
                        OnVaultSelectionChange(this, newSelectedValue);
                    }
                }
            }
        }

        /// <summary>
        /// Runs under switchTabMonitor so that ShowTab is blocked during the switch. Selecting null
        /// only deactivates the old tab.
        /// </summary>
        private void SelectTab(AbstractMainTabModel value)
        {
            using (switchTabMonitor.DeclareBusyBlock())
            {
                if (selectedTab != null && selectedTab != value)
                {
                    selectedTab.IsActive = false;
                }

                // On a real change it copies the tab's breadcrumb support, raises SelectedTab,
                // activates the tab and makes it the URL generator, then reports the current
                // plugin, which is null for the folders tab.
                if (Set(ref selectedTab, value) && selectedTab != null)
                {
                    BreadcrumbViewModel.IsBreadcrumpsSupported = value.IsBreadcrumpsSupported;
                    OnPropertyChanged(nameof(SelectedTab));
                    selectedTab.IsActive = true;
                    BreadcrumbViewModel.UrlGenerator = selectedTab;

                    OnSwitchPlugin(GetCurrentPlugin());
                    FolderViewChanged(value.FolderDetailsHeader.Context);
                }
            }
        }

        /// <summary>
        /// Stores the value for the current mode, then raises Width so that OnPropertyChanged and
        /// the binding see it.
        /// </summary>
        private void SetWidth(int value)
        {
            if (IsCompactMode) WidthCompactMode = value;
            else WidthNormalMode = value;
            OnPropertyChanged(nameof(Width));
        }

        /// <summary>
        /// Matches drop-down items by the vault ID held in their tag, ignoring case.
        /// </summary>
        class VaultItemIDPredicate
        {
            private readonly string vaultID;

            public VaultItemIDPredicate(string vaultGuid)
            {
                vaultID = vaultGuid;
            }

            public bool Accepted(MenuItemViewModelBase menuItem)
            {
                return string.Equals(((VaultItemSelectedEventArgs)menuItem.Tag)?.ID, vaultID, StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
