/*
 * Shows design reuse items gathered from the data providers supplied by a manager, with one folder
 * view model per provider and one flat item list shared by all folders, both exposed as filtered,
 * sorted collection views for binding. Initialize subscribes to each provider's events and starts
 * an asynchronous refresh. RefreshProviderData first removes that provider's items; the completion
 * callback then creates or syncs the folder and appends its items to the flat list. The item view
 * shows only items of the current folder that pass the local, kind and search filters, and each
 * setter that changes a filter refreshes the view. Provider change and load events cause refreshes
 * and are passed on to registered listeners as local or server notifications.
 */
using Melnotro.Controls.Wpf;
using Melnotro.DesignReuse.Contracts;
using Melnotro.DesignReuse.Contracts.Callbacks;
using Melnotro.DesignReuse.Contracts.Enums;
using Melnotro.DesignReuse.Contracts.Events;
using Melnotro.DesignReuse.Contracts.Interfaces.DataProviders;
using Melnotro.DesignReuse.Contracts.Interfaces.Models;
using Melnotro.DesignReuse.Contracts.Interfaces.Services;
using Melnotro.DesignReuse.Contracts.Models;
using Melnotro.DesignReuse.DataProvider;
using Melnotro.DesignReuse.UI.Old.Properties;
using Melnotro.Edp.Classes.Subcircuit;
using Melnotro.Edp.Classes.Utils;
using RT_ClientServerInterface;
using RT_SafeInterfaceList;
using Rt_DesignReuse.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;

namespace Melnotro.DesignReuse.UI.ViewModels
{
    public class DesignReusePanelViewModel : NotifyPropertyChangedBase
    {
        /// <summary>
        /// Supplies the provider list. The constructor subscribes to its list-updated event, so the
        /// manager keeps a reference to this instance.
        /// </summary>
        private readonly IReuseItemsProvidersManager reuseItemsProvidersManager;

        /// <summary>
        /// Holds one folder per provider. Folders are matched to their provider through IsProvider,
        /// never by index.
        /// </summary>
        private readonly ObservableCollectionEx<ReuseItemsFolderViewModel> reuseItemsFolders;
        /// <summary>
        /// Holds the items of every folder in one list. The item view narrows it to the current
        /// folder through HasItem, so items of folders that are not selected stay loaded here.
        /// </summary>
        private readonly ObservableCollectionEx<BaseReuseItemViewModel> reuseItems;
        private bool showLocalSnippets;
        private string searchText;
        private ReuseItemsFolderViewModel currentReuseItemsFolder;
        /// <summary>
        /// Starts as NameAsc, the first enum member, which matches the Name ascending sort added in
        /// the constructor.
        /// </summary>
        private SortOrder sortingOrder;
        private bool showSortMenu;
        /// <summary>
        /// Set once by Initialize. Until then, provider list updates from the manager are ignored.
        /// </summary>
        private bool initialized;
        
        BaseReuseItemViewModel selectedReuseItem;
        /// <summary>
        /// Selecting an item clears IsShowList and IsActiveItem on the previous one and marks the
        /// new one active. No change notification is raised. Re-selecting the same item leaves it
        /// active, but its IsShowList ends up false.
        /// </summary>
        public BaseReuseItemViewModel SelectedReuseItem {
            get {
                return this.selectedReuseItem;
            }
            set {
                if (selectedReuseItem != null) {
                    selectedReuseItem.IsShowList = false;
                    selectedReuseItem.IsActiveItem = false;
                }
                selectedReuseItem = value;
                if (selectedReuseItem != null) {
                    selectedReuseItem.IsActiveItem = true;
                }
            }
        }

        /// <summary>
        /// The constructor subscribes to provider list updates at once, but the handler does
        /// nothing before Initialize runs. No provider data is loaded here.
        /// </summary>
        public DesignReusePanelViewModel(IReuseItemsProvidersManager reuseItemsProvidersManager, IDesignReuseUIServiceOld designReuseUiService)
        {
            this.reuseItemsProvidersManager = reuseItemsProvidersManager;
            this.reuseItemsProvidersManager.AvailableDataProvidersListUpdated += OnAvailableDataProvidersListUpdated;

            RefreshDataCommand = new SimpleCommand(() => RefreshData());
            SetSnippetsFoldersCommand = new SimpleCommand(SetSnippetsFolders);
            LearnMoreCommand = new SimpleCommand(LearnMore);
            CreateReuseBlockCommand = new SimpleCommand(CreateReuseBlock);
            SortByNameAscCommand = new SimpleCommand(() => UpdateSorting(SortOrder.NameAsc));
            SortByNameDscCommand = new SimpleCommand(() => UpdateSorting(SortOrder.NameDsc));
            SortByPublishDateAscCommand = new SimpleCommand(() => UpdateSorting(SortOrder.PublishDateAsc));
            SortByPublishDateDscCommand = new SimpleCommand(() => UpdateSorting(SortOrder.PublishDateDsc));

            showLocalSnippets = true;

            reuseItemsFolders = new ObservableCollectionEx<ReuseItemsFolderViewModel>();
            ReuseItemsFoldersViewSource = CollectionViewSource.GetDefaultView(reuseItemsFolders);
            // Folders are ordered by the numeric value of ConnectionType, largest first. The
            // filter hides Local folders while ShowLocalSnippets is off.
            ReuseItemsFoldersViewSource.SortDescriptions.Add(new SortDescription("ConnectionType", ListSortDirection.Descending));
            ReuseItemsFoldersViewSource.Filter = o => o is ReuseItemsFolderViewModel folder && (ShowLocalSnippets || folder.DataProvider.ConnectionType != ConnectionType.Local);

            reuseItems = new ObservableCollectionEx<BaseReuseItemViewModel>();
            ReuseItemsViewSource = CollectionViewSource.GetDefaultView(reuseItems);
            // Any non-item object, and every item while no folder is selected, fails ItemsFilter.
            ReuseItemsViewSource.Filter = o => ItemsFilter(o as BaseReuseItemViewModel);
            ReuseItemsViewSource.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

            PopupPlacementCallback = CustomPlacePopup;
            
            DesignReuseUiService = designReuseUiService;
        }

        /// <summary>
        /// Checks run in this order: null item or no current folder, hidden local folder,
        /// membership in the current folder, the kind toggles, then search. An empty search passes
        /// everything that is left. Otherwise the search is a case-insensitive substring match on
        /// Name or Description; for example, "amp" matches the name "Preamp".
        /// </summary>
        bool ItemsFilter(BaseReuseItemViewModel item) {
            if (item == null || CurrentReuseItemsFolder == null) {
                return false;
            }

            if (!ShowLocalSnippets && CurrentReuseItemsFolder.DataProvider.ConnectionType == ConnectionType.Local) {
                return false;
            }

            if (!CurrentReuseItemsFolder.HasItem(item)) {
                return false;
            }

            if (SkipReuseBlocks(item) ||
                SkipSchematicSnippets(item) ||
                SkipPCBSnippets(item)) {
                return false;
            }

            if (string.IsNullOrEmpty(SearchText)) {
                return true;
            }

            return (!string.IsNullOrEmpty(item.Name) && item.Name.IndexOf(SearchText, StringComparison.OrdinalIgnoreCase) >= 0) ||
                   (!string.IsNullOrEmpty(item.Description) && item.Description.IndexOf(SearchText, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>
        /// An item counts as a reuse block when it is not a single model. The kind toggles apply
        /// only to single-model items of kind kSch or kPCB, so a single model of any other kind is
        /// never hidden by them.
        /// </summary>
        bool SkipReuseBlocks(BaseReuseItemViewModel item) {
            return !item.IsSingleModel && !showReuseBlocks;
        }

        bool SkipSchematicSnippets(BaseReuseItemViewModel item) {
            return item.IsSingleModel && item.Kind == TReuseModelKind.kSch && !showSchematicSnippets;
        }

        bool SkipPCBSnippets(BaseReuseItemViewModel item) {
            return item.IsSingleModel && item.Kind == TReuseModelKind.kPCB && !showPCBSnippets;
        }

        /// <summary>
        /// When the sender is not a provider, the payload picks one. GUIDs select the first folder
        /// whose provider is neither Local nor NotConnected; otherwise a folder path selects the
        /// Local folder's provider. Only that one provider is refreshed. If none is found, there is
        /// no refresh, but listeners are still notified.
        /// </summary>
        private void ReuseItemsProvider_ReuseItemChanged(object sender, ReuseItemChangedEventArgs e)
        {
            var reuseItemsProviderByEvent = sender as IReuseItemsProvider;
            if (reuseItemsProviderByEvent == null)
            {
                if (e.ItemsGuids?.Any() == true)
                {
                    reuseItemsProviderByEvent = reuseItemsFolders.FirstOrDefault(f => f.DataProvider.ConnectionType != ConnectionType.Local && f.DataProvider.ConnectionType != ConnectionType.NotConnected)?.DataProvider;
                }
                else if (!string.IsNullOrEmpty(e.ItemFolderPath))
                {
                    reuseItemsProviderByEvent = reuseItemsFolders.FirstOrDefault(f => f.DataProvider.ConnectionType == ConnectionType.Local)?.DataProvider;
                }
            }

            if (reuseItemsProviderByEvent != null)
            {
                RefreshData(reuseItemsProviderByEvent);
            }

            // Raised even when nothing was refreshed.
            RaisePropertyChanged(nameof(HasAnyCurrentReuseItem));
            NotifyListeners(e);
        }

        /// <summary>
        /// Runs its body only on the first call. Handlers are attached before each refresh starts,
        /// so events raised during loading are caught. Providers added later are handled by
        /// OnAvailableDataProvidersListUpdated.
        /// </summary>
        internal void Initialize()
        {
            if (!initialized)
            {
                foreach (var dataProvider in reuseItemsProvidersManager.AvailableDataProviders)
                {
                    dataProvider.ReuseItemChanged += ReuseItemsProvider_ReuseItemChanged;
                    dataProvider.ReuseItemsChanged += ReuseItemsProvider_ReuseItemsChanged;
                    dataProvider.ReuseItemsLoaded += ReuseItemsProviderReuseItemsLoaded;
                    RefreshProviderData(dataProvider);
                }

                initialized = true;
            }
        }

        void ReuseItemsProvider_ReuseItemsChanged(object sender, EventArgs e) {
            // Only re-applies the filter and sort to the existing list; no items are added or
            // removed here.
            ReuseItemsViewSource?.Refresh();
        }

        private void ReuseItemsProviderReuseItemsLoaded(object sender, ReuseItemsLoadedEventArgs e) {
            // Raised for each provider by SetDataFromDataProvider after its items are added.
            NotifyListeners(e);
        }

        private IDesignReuseUIServiceOld DesignReuseUiService { get; }

        public ICollectionView ReuseItemsFoldersViewSource { get; }

        public ICollectionView ReuseItemsViewSource { get; }

        public ReuseItemsFolderViewModel CurrentReuseItemsFolder
        {
            get => currentReuseItemsFolder;
            set
            {
                // Set reports whether the value changed, so selecting the same folder again does
                // nothing. Clearing SearchText also refreshes the item view, which is how the list
                // switches to the new folder's items.
                if (Set(ref currentReuseItemsFolder, value))
                {
                    SearchText = string.Empty;
                    RaisePropertyChanged(nameof(HasAnyCurrentReuseItem));
                    RaisePropertyChanged(nameof(IsBusy));
                }
            }
        }

        /// <summary>
        /// With no current folder, the lifted comparison gives false.
        /// </summary>
        public bool HasAnyCurrentReuseItem => CurrentReuseItemsFolder?.AllReuseItemsCount > 0;

        public bool CanCreateReuseBlock
        {
            get
            {
                // Computed on each read. Bindings are told to re-read it when the provider list
                // changes.
                return Contracts.Utils.IsReuseBlocksFeatureAvailable(Contracts.Utils.GetLoggedinVault());
            }
        }

        /// <summary>
        /// False when no folder is selected; true only while the current folder's provider reports
        /// IsLoaded false.
        /// </summary>
        public bool IsBusy => CurrentReuseItemsFolder?.DataProvider.IsLoaded == false;

        public bool ShowLocalSnippets
        {
            get => showLocalSnippets;
            set
            {
                // Both views are refreshed even when the value did not change.
                Set(ref showLocalSnippets, value);
                ReuseItemsFoldersViewSource?.Refresh();
                ReuseItemsViewSource?.Refresh();

                // The view enumerates in filtered and sorted order, so the chosen folder is the
                // first visible one, or null when none is visible.
                if ((showLocalSnippets && CurrentReuseItemsFolder == null) || (!showLocalSnippets && CurrentReuseItemsFolder?.DataProvider?.ConnectionType == ConnectionType.Local))
                {
                    // This fixes the very weird case where the user, by default, have the first provider without any data.
                    // Once switching the spinner and hiding it again, and the CurrentReuseItemsFolder is already "lodaded", it will just change the current reuse folder to the provider with data.
                    CurrentReuseItemsFolder = ReuseItemsFoldersViewSource.OfType<ReuseItemsFolderViewModel>().FirstOrDefault();
                }
            }
        }

        public string SearchText
        {
            get => searchText;
            set
            {
                Set(ref searchText, value);
                // Refreshes on every assignment, including an assignment of the same text.
                ReuseItemsViewSource?.Refresh();
            }
        }

        /// <summary>
        /// Reads true only when all three kind toggles are on. Assigning false does nothing, so
        /// this property can only switch all of them on.
        /// </summary>
        public bool AllFiltersOn {
            get => ShowReuseBlocks && ShowSchematicSnippets && ShowPCBSnippets;
            set {
                if (value) {
                    ShowReuseBlocks = true;
                    ShowSchematicSnippets = true;
                    ShowPCBSnippets = true;
                }
            }         
        }

        // Needed to avoid all filters off condition, no point showing empty list
        bool showReuseBlocks = true;
        /// <summary>
        /// An attempt to switch off the last toggle still on returns before Set, so no change
        /// notification is raised and the value stays true. AllFiltersOn is re-announced because it
        /// derives from this toggle.
        /// </summary>
        public bool ShowReuseBlocks {
            get => showReuseBlocks;
            set {
                if (!value && !showSchematicSnippets && !showPCBSnippets) {
                    return;
                }

                if (Set(ref showReuseBlocks, value)) {
                    OnPropertyChanged(nameof(AllFiltersOn));
                    ReuseItemsViewSource?.Refresh();
                }
            }
        }

        bool showSchematicSnippets = true;
        /// <summary>
        /// Same guard as ShowReuseBlocks, applied against the other two toggles.
        /// </summary>
        public bool ShowSchematicSnippets {
            get => showSchematicSnippets;
            set {
                if (!value && !showReuseBlocks && !showPCBSnippets) {
                    return;
                }

                if (Set(ref showSchematicSnippets, value)) {
                    OnPropertyChanged(nameof(AllFiltersOn));
                    ReuseItemsViewSource?.Refresh();
                }
            }
        }

        bool showPCBSnippets = true;
        /// <summary>
        /// Same guard as ShowReuseBlocks, applied against the other two toggles.
        /// </summary>
        public bool ShowPCBSnippets {
            get => showPCBSnippets;
            set {
                if (!value && !showReuseBlocks && !showSchematicSnippets) {
                    return;
                }

                if (Set(ref showPCBSnippets, value)) {
                    OnPropertyChanged(nameof(AllFiltersOn));
                    ReuseItemsViewSource?.Refresh();
                }
            }
        }

        /// <summary>
        /// Gives the localized label of the active sort, and falls back to the name-ascending label
        /// for any other value.
        /// </summary>
        public string PanelSortingOrder {
            get {
                switch (sortingOrder) {

                    case SortOrder.NameAsc:
                        return Strings.SortNameAsc;
                    case SortOrder.NameDsc:
                        return Strings.SortNameDsc;
                    case SortOrder.PublishDateAsc:
                        return Strings.SortPublishDateAsc;
                    case SortOrder.PublishDateDsc:
                        return Strings.SortPublishDateDsc;
                }

                return Strings.SortNameAsc;
            }
        }

        /// <summary>
        /// UpdateSorting closes the menu after every sort command, whether or not the order
        /// changed.
        /// </summary>
        public bool ShowSortMenu
        {
            get => showSortMenu;
            set => Set(ref showSortMenu, value);
        }

        /// <summary>
        /// Runs RefreshData with no provider, which reloads every available provider.
        /// </summary>
        public ICommand RefreshDataCommand { get; }

        public ICommand SetSnippetsFoldersCommand { get; }

        public ICommand LearnMoreCommand { get; }

        public ICommand CreateReuseBlockCommand { get; }

        public ICommand SortByNameAscCommand { get; }

        public ICommand SortByNameDscCommand { get; }

        public ICommand SortByPublishDateAscCommand { get; }

        public ICommand SortByPublishDateDscCommand { get; }

        /// <summary>
        /// Bound by the view for the sort popup; see CustomPlacePopup.
        /// </summary>
        public CustomPopupPlacementCallback PopupPlacementCallback { get; }

        /// <summary>
        /// Ignored until Initialize has run. An event carrying an added provider subscribes to it
        /// and loads it. Any other event is treated as a removal: each folder whose provider is no
        /// longer available is removed with its items and handlers.
        /// </summary>
        private void OnAvailableDataProvidersListUpdated(object sender, AvailableDataProvidersChangedEventArgs e)
        {
            if (initialized)
            {
                if (e.AddedProvider != null)
                {
                    e.AddedProvider.ReuseItemChanged += ReuseItemsProvider_ReuseItemChanged;
                    e.AddedProvider.ReuseItemsChanged += ReuseItemsProvider_ReuseItemsChanged;
                    e.AddedProvider.ReuseItemsLoaded += ReuseItemsProviderReuseItemsLoaded;
                    RefreshData(e.AddedProvider);
                }
                else
                {
                    var availableProviders = reuseItemsProvidersManager.AvailableDataProviders;
                    // ToList takes a snapshot, because RemoveProviderData removes folders from the
                    // collection being scanned.
                    foreach (var knownProvider in reuseItemsFolders.Select(f => f.DataProvider).Where(dp => !availableProviders.Contains(dp)).ToList())
                    {
                        RemoveProviderData(knownProvider, true);
                    }
                }
                RaisePropertyChanged(nameof(CanCreateReuseBlock));
            }
        }

        // If null, refresh all data providers
        private void RefreshData(IReuseItemsProvider reuseItemsDataProvider = null)
        {
            // A single-provider refresh skips the extra HasAnyCurrentReuseItem notification below,
            // although RefreshProviderData raises it as well.
            if (reuseItemsDataProvider != null)
            {
                RefreshProviderData(reuseItemsDataProvider);
            }
            else
            {
                foreach (var dataProvider in reuseItemsProvidersManager.AvailableDataProviders)
                {
                    RefreshProviderData(dataProvider);
                }

                RaisePropertyChanged(nameof(HasAnyCurrentReuseItem));
            }
        }

        /// <summary>
        /// The provider's old items are removed before the asynchronous reload. The callback adds
        /// all of the folder's items again, so without this step they would appear twice. The
        /// folder itself is kept.
        /// </summary>
        private void RefreshProviderData(IReuseItemsProvider reuseItemsDataProvider)
        {
            RemoveProviderData(reuseItemsDataProvider);
            // Completion is reported through OnReuseItemsProviderDataLoaded.
            reuseItemsDataProvider.AsyncRefreshProviderData(true, OnReuseItemsProviderDataLoaded);
            RaisePropertyChanged(nameof(IsBusy));
            RaisePropertyChanged(nameof(HasAnyCurrentReuseItem));
        }

        private void RemoveProviderData(IReuseItemsProvider dataProvider, bool removeProvider = false)
        {
            // No folder exists before a provider's first successful load, so that case returns at
            // once.
            var knownFolder = reuseItemsFolders.FirstOrDefault(f => f.IsProvider(dataProvider));
            if (knownFolder == null)
            {
                return;
            }

            // ToList takes a snapshot, because items are removed from the list being filtered.
            foreach (var itemToRemove in reuseItems.Where(i => knownFolder.HasItem(i)).ToList())
            {
                reuseItems.Remove(itemToRemove);
            }

            if (removeProvider)
            {
                knownFolder.DataProvider.ReuseItemChanged -= ReuseItemsProvider_ReuseItemChanged;
                knownFolder.DataProvider.ReuseItemsChanged -= ReuseItemsProvider_ReuseItemsChanged;
                knownFolder.DataProvider.ReuseItemsLoaded -= ReuseItemsProviderReuseItemsLoaded;
                reuseItemsFolders.Remove(knownFolder);

                // If the selected folder is the removed one
                if (CurrentReuseItemsFolder?.IsProvider(dataProvider) == true)
                {
                    // Picks the first remaining folder from the unfiltered list, which may be a
                    // Local folder while local snippets are hidden. Picks null if no folders are
                    // left.
                    CurrentReuseItemsFolder = reuseItemsFolders.FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// On success, when no folder is selected, the first non-Local folder is preferred over the
        /// first folder. On failure the error shows the provider name, and the items removed before
        /// the reload stay removed.
        /// </summary>
        private void OnReuseItemsProviderDataLoaded(IReuseItemsProvider dataProvider, bool isSuccess, string errorMessage)
        {
            if (isSuccess)
            {
                SetDataFromDataProvider(dataProvider);

                if (CurrentReuseItemsFolder == null)
                {
                    CurrentReuseItemsFolder = reuseItemsFolders.FirstOrDefault(f => f.DataProvider.ConnectionType != ConnectionType.Local) ?? reuseItemsFolders.FirstOrDefault();
                }
            }
            else
            {
                MessageBox.ShowError("Error loading Design Reuse items from '" + dataProvider.Name + "':\n" + errorMessage, "Error");
            }

            RaisePropertyChanged(nameof(IsBusy));
            RaisePropertyChanged(nameof(HasAnyCurrentReuseItem));
        }

        /// <summary>
        /// A new folder is created and initialized on a provider's first load; later loads sync the
        /// existing folder. Models load asynchronously only for non-Local providers. The folder's
        /// items are then appended in bulk, and the loaded event is raised last.
        /// </summary>
        private void SetDataFromDataProvider(IReuseItemsProvider dataProvider)
        {
            var folder = reuseItemsFolders.FirstOrDefault(f => f.IsProvider(dataProvider));

            if (folder == null)
            {
                folder = new ReuseItemsFolderViewModel(dataProvider, DesignReuseUiService);
                folder.Init();

                reuseItemsFolders.Add(folder);
            }
            else
            {
                folder.SyncWithProvider();
            }

            if (dataProvider.ConnectionType != ConnectionType.Local)
            {
                dataProvider.AsyncLoadReuseItemsModels();
            }

            reuseItems.AddRangeSuppressChangeEvents(folder.AllReuseItems);
            dataProvider.RaiseReuseItemsLoaded();
        }

        /// <summary>
        /// Reloads the Local provider only when ConfigFolders returns true. Nothing happens if no
        /// Local provider exists.
        /// </summary>
        private void SetSnippetsFolders()
        {
            var localProvider = reuseItemsProvidersManager.AvailableDataProviders.FirstOrDefault(p => p.ConnectionType == ConnectionType.Local);
            if (localProvider != null && localProvider.ConfigFolders())
            {
                RefreshData(localProvider);
            }  
        }

        private void CreateReuseBlock()
        {
            Contracts.Utils.CreateReuseBlock();
        }

        /// <summary>
        /// Aligns the popup's right edge with the target's right edge, just below it. For a 200x30
        /// target and a 150-wide popup, the popup is placed at (50, 30). The offset is not used.
        /// </summary>
        private CustomPopupPlacement[] CustomPlacePopup(Size popupSize, Size targetSize, Point offset)
        {
            return new[]
            {
                new CustomPopupPlacement(new Point(targetSize.Width - popupSize.Width, targetSize.Height), PopupPrimaryAxis.Horizontal)
            };
        }

        /// <summary>
        /// Picking the current order again only closes the menu and refreshes. Publish-date sorting
        /// uses the items' LastModifiedDate property.
        /// </summary>
        private void UpdateSorting(SortOrder order) {
            if (order != sortingOrder) {
                // Apply current order
                sortingOrder = order;

                // Updates useres sorting click description 
                OnPropertyChanged(nameof(PanelSortingOrder));

                // Updates Sort model
                ReuseItemsViewSource.SortDescriptions.Clear();
                switch (order) {
                    case SortOrder.NameAsc:
                        ReuseItemsViewSource.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
                        break;
                    case SortOrder.NameDsc:
                        ReuseItemsViewSource.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Descending));
                        break;
                    case SortOrder.PublishDateAsc:
                        ReuseItemsViewSource.SortDescriptions.Add(new SortDescription("LastModifiedDate", ListSortDirection.Ascending));
                        break;
                    case SortOrder.PublishDateDsc:
                        ReuseItemsViewSource.SortDescriptions.Add(new SortDescription("LastModifiedDate", ListSortDirection.Descending));
                        break;
                }
            }
            
            ShowSortMenu = false;
            ReuseItemsViewSource?.Refresh();
        }

        /// <summary>
        /// NameAsc must stay first, because the field's default value is assumed to match the
        /// constructor's initial sort.
        /// </summary>
        private enum SortOrder
        {
            NameAsc,
            NameDsc,
            PublishDateAsc,
            PublishDateDsc
        }

        private void LearnMore() {
            HelpLogic.ShowHelp("DesignReuse", "DesignReusePanel");
        }

        /// <summary>
        /// Reads the full flat list rather than the filtered view, so items from every folder are
        /// included whatever filters are active. Only ServerReuseItem entries that convert to a
        /// non-null result are returned.
        /// </summary>
        public ISafeInterfaceList GetReuseItems() {
            List<object> result = new List<object>();
            foreach (BaseReuseItemViewModel model in reuseItems) {
                object item = null;
                if (model.ReuseItem is ServerReuseItem serverReuseItem) {
                    item = ReuseItem2SubcircuitInfo(serverReuseItem);
                }

                if (item != null) {
                    result.Add(item);
                }
            }

            return new SafeInterfaceList(result);
        }

        /// <summary>
        /// Scans the item's snippets, and the last snippet of each kind wins. The data path is
        /// taken only from the schematic snippet. Null is returned unless the schematic and PCB
        /// vault, item and revision values are all non-empty; for example, an item with only a
        /// schematic snippet gives null.
        /// </summary>
        private VaultSubcircuitInfo ReuseItem2SubcircuitInfo(ServerReuseItem serverReuseItem) {
            var name = serverReuseItem.Name;
            var description = serverReuseItem.Description;
            var publishedBy = serverReuseItem.CreatedByName;
            var publishedDate = serverReuseItem.ModifiedDate;

            var modelVaultGuid = serverReuseItem.VaultGuid;
            var modelItemGuid = serverReuseItem.ItemGuid;
            var modelRevisionGuid = serverReuseItem.RevisionGuid;

            string schemaVaultGuid = string.Empty;
            string schematicGuid = string.Empty;
            string schematicRevisionGuid = string.Empty;
            string pcbVaultGuid = string.Empty;
            string pcbGuid = string.Empty;
            string pcbRevisionGuid = string.Empty;
            string modelDataPath = string.Empty;

            foreach (ISnippet snippet in serverReuseItem.ModelList) {
                if (!(snippet is ServerSnippet serverSnippet)) {
                    continue;
                }

                switch (serverSnippet.Kind) {
                    case TReuseModelKind.kSch:
                        schemaVaultGuid = serverSnippet.VaultGuid;
                        schematicGuid = serverSnippet.ItemGuid;
                        schematicRevisionGuid = serverSnippet.RevisionGuid;
                        modelDataPath = serverSnippet.DataFullFileName;
                        break;
                    case TReuseModelKind.kPCB:
                        pcbVaultGuid = serverSnippet.VaultGuid;
                        pcbGuid = serverSnippet.ItemGuid;
                        pcbRevisionGuid = serverSnippet.RevisionGuid;
                        break;
                }
            }

            if (string.IsNullOrEmpty(schemaVaultGuid) || string.IsNullOrEmpty(schematicGuid) || string.IsNullOrEmpty(schematicRevisionGuid)) {
                return null;
            }

            if (string.IsNullOrEmpty(pcbVaultGuid) || string.IsNullOrEmpty(pcbGuid) || string.IsNullOrEmpty(pcbRevisionGuid)) {
                return null;
            }

            return new VaultSubcircuitInfo(name, description, publishedBy, publishedDate,
                modelVaultGuid, modelItemGuid, modelRevisionGuid,
                schemaVaultGuid, schematicGuid, schematicRevisionGuid,
                pcbVaultGuid, pcbGuid, pcbRevisionGuid, modelDataPath);
        }
        #region Notify listeners

        /// <summary>
        /// There is no way to unregister, and duplicates are kept, so a listener registered twice
        /// receives each notification twice.
        /// </summary>
        List<IDesignReuseListener> listeners = new List<IDesignReuseListener>();
        public void RegisterListener(IDesignReuseListener listener) {
            listeners.Add(listener);
        }

        /// <summary>
        /// Server GUIDs are passed as a single string joined with "|": GUIDs A and B give "A|B".
        /// Both a null and an empty collection give an empty string.
        /// </summary>
        void NotifyListeners(ReuseItemChangedEventArgs e) {
            foreach (var listener in listeners) {
                // A non-empty folder path marks a local change. Any action other than AddOrUpdate is
                // reported as a deletion.
                if (!string.IsNullOrEmpty(e.ItemFolderPath)) { // Local
                    if (e.Action == ChangeAction.AddOrUpdate) {
                        listener.OnNotifyLocalItemChanged(e.ItemFolderPath);
                    } else {
                        listener.OnNotifyLocalItemDeleted(e.ItemFolderPath);
                    }
                } else { // Sever
                    if (e.Action == ChangeAction.AddOrUpdate) {
                        listener.OnNotifyServerItemsChanged(e.ItemsGuids == null ? string.Empty : string.Join("|", e.ItemsGuids));
                    } else {
                        listener.OnNotifyServerItemsDeleted(e.ItemsGuids == null ? string.Empty : string.Join("|", e.ItemsGuids));
                    }
                }
            }
        }

        /// <summary>
        /// Only reports that a load finished, with an empty payload. Any type other than Server is
        /// reported as local.
        /// </summary>
        void NotifyListeners(ReuseItemsLoadedEventArgs e) {
            foreach (var listener in listeners) {
                if (e.Type == ReuseItemsType.Server) { //Server
                    listener.OnNotifyServerItemsChanged(string.Empty);
                } else {
                    listener.OnNotifyLocalItemChanged(string.Empty);
                }
            }
        }
        #endregion
    }
}
