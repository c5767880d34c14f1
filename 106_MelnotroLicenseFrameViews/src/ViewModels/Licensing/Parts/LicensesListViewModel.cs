/*
 * Shows the user's available licenses as a filterable, sortable list of license view models, with
 * actions to request access, request a trial, add a standalone license file or connect to a
 * private server. A full load clears the repository's allowed-operations cache, fetches licenses,
 * prefetches allowed operations by GUID and passes them to the list-building method, which sorts,
 * wraps and indexes them. That method stores each license's position in
 * preservedLicenseDisplayOrder, and the comparer puts known licenses in that same order on later
 * reloads. The order is cleared on a refresh-info message, on a sorting change and on unload, so
 * only then does the chosen sort apply again. UpdateData either refreshes single view models in
 * place through the UniqueId lookup, rebuilds the list with one license source refetched, or falls
 * back to a full reload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.License.FrameViews.Exceptions;
using Melnotro.License.FrameViews.Infrastructure.ViewModels;
using Melnotro.License.FrameViews.Messages;
using Melnotro.License.FrameViews.Models;
using Melnotro.License.FrameViews.Models.Licenses;
using Melnotro.License.FrameViews.Properties;
using Melnotro.License.FrameViews.Repositories;
using RT_LicenseManagement;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.License.FrameViews.ViewModels.Licensing.Parts
{
    using License = Melnotro.License.FrameViews.Models.Licenses.License;

    internal sealed class LicensesListViewModel : ContentPartViewModel<LicenseBaseViewModel>, IContentPartViewModel
    {
        private readonly IRepository repository;
        private readonly Lazy<IMelnotroAccountViewModel> accountViewModel;
        private readonly Lazy<ILicensingViewModel> licensingViewModel;
        /// <summary>
        /// Maps each loaded license's UniqueId to its view model so UpdateData can refresh one item
        /// in place. The placeholder viewer entry added after the loop is not in this map.
        /// </summary>
        private readonly Dictionary<string, LicenseBaseViewModel> licensesByUniqueIdLookup = new Dictionary<string, LicenseBaseViewModel>();
        /// <summary>
        /// Holds each license's position from the last list build, keyed by UniqueId.
        /// LicenseComparer ranks two licenses by this before applying SortingType.
        /// </summary>
        private readonly Dictionary<string, int> preservedLicenseDisplayOrder = new Dictionary<string, int>();

        private ICommand addLicenseCommand;
        private ICommand requestAccessForLicensesCommand;
        private ICommand connectToPrivateServerCommand;
        private ICommand selectStandaloneFileCommand;
        private ICommand requestTrialLicenseCommand;
        private bool isAccessForLicensesRequesting;
        private bool hasExpired;
        private bool hideExpired;
        private string searchString;
        /// <summary>
        /// Until the first load finishes, the title shows the no-licenses-in-use text.
        /// </summary>
        private string title = Resources.LicensesView_Licenses_TitleNoLicensesInUse;
        private SortingType sortingType;
        private bool isViewOnlyLicense;
        private string appIconName;

        /// <summary>
        /// Hooks the filter into ItemsView before any items exist, then reads the saved HideExpired
        /// value into the field directly, so the setter's refresh and save do not run here. The
        /// lazy account view model is not resolved until licenses are wrapped.
        /// </summary>
        public LicensesListViewModel(IRepository repository, IMessenger messenger, Lazy<IMelnotroAccountViewModel> accountViewModel, Lazy<ILicensingViewModel> licensingViewModel) : base(messenger)
        {
            this.repository = repository;
            this.accountViewModel = accountViewModel;
            this.licensingViewModel = licensingViewModel;
            ItemsView.Filter += OnFilter;

            Messenger.Register<RefreshLicenseInfoExecutingMessage>(this, OnRefreshLicenseInfoExecuting);
            Messenger.Register<UpdateAllowedOperationsMessage>(this, OnUpdateAllowedOperations);

            LoadHideExpiredSetting();
        }

        /// <summary>
        /// Only re-applies the filter and sort to the existing items; nothing is reloaded from the
        /// repository.
        /// </summary>
        private void OnUpdateAllowedOperations(UpdateAllowedOperationsMessage obj)
        {
            ItemsView.Refresh();
        }

        /// <summary>
        /// ParentViewModel is assigned only when options implements IContentViewModel. Any other
        /// value, including null, leaves the current parent in place.
        /// </summary>
        public override void Initialize(object options = null)
        {
            base.Initialize(options);

            if (options is IContentViewModel parentViewModel)
            {
                this.ParentViewModel = parentViewModel;
            }
        }

        /// <summary>
        /// Forgetting the stored order lets the next list build apply SortingType to every license
        /// again, instead of keeping each known license in its previous slot.
        /// </summary>
        private void OnRefreshLicenseInfoExecuting(RefreshLicenseInfoExecutingMessage obj)
        {
            this.preservedLicenseDisplayOrder.Clear();
        }

        public override string Title => this.title;

        public override ICommand MainCommand => this.addLicenseCommand
            ?? (this.addLicenseCommand = new SimpleCommand(() =>
            {
            }));

        public override string MainCommandName => Resources.LicensesView_Licenses_AddLicense;
        public override bool IsMainCommandVisible => true;

        public ICommand RequestAccessForLicensesCommand => this.requestAccessForLicensesCommand
            ?? (this.requestAccessForLicensesCommand = new SimpleCommand(this.RequestAccessForLicenses));
        
        public ICommand ConnectToPrivateServerCommand => this.connectToPrivateServerCommand
            ?? (this.connectToPrivateServerCommand = new SimpleCommand(this.ConnectToPrivateServer, this.CanConnectToPrivateServer));

        public ICommand SelectStandaloneFileCommand => this.selectStandaloneFileCommand
            ?? (this.selectStandaloneFileCommand = new SimpleCommand(this.SelectStandaloneFile));

        public ICommand RequestTrialLicenseCommand => this.requestTrialLicenseCommand
            ?? (this.requestTrialLicenseCommand = new SimpleCommand(this.RequestTrialLicense));

        public bool IsViewOnlyLicense => this.isViewOnlyLicense;
        
        /// <summary>
        /// Reads the shared tracker, so a request sent from another instance also shows here.
        /// Changes are announced only through OnAccessForLicensesRequested.
        /// </summary>
        public bool IsAccessForLicensesRequested => SentRequestsTracker.IsAccessForLicensesRequested;

        /// <summary>
        /// Calls CalculateAppIconTemplate on the first read and caches the result. A null result is
        /// recomputed on every read.
        /// </summary>
        public string AppIconName => appIconName ?? (appIconName = CalculateAppIconTemplate());

        private void OnAccessForLicensesRequested()
        {
            SentRequestsTracker.OnAccessForLicensesRequested();
            OnPropertyChanged(nameof(IsAccessForLicensesRequested));
        }

        /// <summary>
        /// Set to true for the duration of RequestAccessForLicenses and reset in its finally block.
        /// </summary>
        public bool IsAccessForLicensesRequesting
        {
            get => isAccessForLicensesRequesting;
            set => Set(ref isAccessForLicensesRequesting, value);
        }
        
        /// <summary>
        /// Counts every item in Items, including the placeholder viewer entry. Eight or more items
        /// gives true, and this is announced after each list build.
        /// </summary>
        public bool LotsOfLicenses => this.Items.Count > 7;

        public bool HasExpired
        {
            get => hasExpired;
            set => Set(ref hasExpired, value);
        }
        
        /// <summary>
        /// Setting the value re-runs the filter at once and then writes the option back through
        /// SaveHideExpiredSetting.
        /// </summary>
        public bool HideExpired
        {
            get => hideExpired;
            set
            {
                Set(ref hideExpired, value);
                ItemsView.Refresh();
                SaveHideExpiredSetting();
            }
        }

        /// <summary>
        /// Each change re-runs OnFilter over every item. A null or empty value shows every item
        /// that the expired rule does not hide.
        /// </summary>
        public string SearchString
        {
            get => this.searchString;
            set
            {
                Set(ref this.searchString, value);
                ItemsView.Refresh();
            }
        }

        /// <summary>
        /// A new value clears the stored order and reloads, because the comparer would otherwise
        /// keep known licenses in their old ranks and ignore the new sort.
        /// </summary>
        public SortingType SortingType
        {
            get => this.sortingType;
            set
            {
                Set(ref this.sortingType, value);
                this.UpdateSorting();
            }
        }

        /// <summary>
        /// This is async void, so the setter returns before the reload ends, and an exception from
        /// LoadData is not returned to the setter.
        /// </summary>
        private async void UpdateSorting()
        {
            this.preservedLicenseDisplayOrder.Clear();

            await LoadData();
        }

        public ILicensingViewModel LicensingViewModel => this.licensingViewModel.Value;
        
        public override IContentViewModel ParentViewModel { get; protected set; }

        /// <summary>
        /// Unlike UnloadData, this keeps preservedLicenseDisplayOrder, so a plain reload shows
        /// known licenses in their previous order.
        /// </summary>
        public override async Task LoadData()
        {
            this.licensesByUniqueIdLookup.Clear();
            this.Items.Clear();

            await this.LoadLicenses();
        }

        public override void UnloadData()
        {
            this.licensesByUniqueIdLookup.Clear();
            this.Items.Clear();
            this.preservedLicenseDisplayOrder.Clear();
        }

        /// <summary>
        /// Clears the allowed-operations cache before fetching, so the prefetch in
        /// GetAllowedOperations asks for fresh data for the new list.
        /// </summary>
        private async Task LoadLicenses()
        {
            this.repository.ClearLicenseAllowedOperationsCache();
            var licenseList = await this.repository.GetAvailableLicenses();
            this.GetAllowedOperations(licenseList);
            this.LoadLicenses(licenseList);
        }

        /// <summary>
        /// Orders License models for LoadLicenses by their stored rank first and then by the chosen
        /// SortingType. It holds a reference to the view model's order dictionary, not a copy.
        /// </summary>
        private class LicenseComparer : IComparer<License>
        {
            /// <summary>
            /// Gives the source order for the LicenseType sort. A source not in this list has an
            /// IndexOf of -1, so it sorts before all four listed sources.
            /// </summary>
            private static readonly List<TLicenseSource> OrderedLicenseSources = new List<TLicenseSource>(4) { TLicenseSource.SOURCE_LOCALMACHINE, TLicenseSource.SOURCE_CLOUD, TLicenseSource.SOURCE_ENTERPRISE, TLicenseSource.SOURCE_ACTIVATION_CODE };

            private readonly Dictionary<string, int> preservedLicenseDisplayOrder;
            private readonly SortingType sortingType;

            public LicenseComparer(Dictionary<string, int> preservedLicenseDisplayOrder, SortingType sortingType)
            {
                this.preservedLicenseDisplayOrder = preservedLicenseDisplayOrder;
                this.sortingType = sortingType;
            }

            public int Compare(License l0, License l1)
            {
                // A stored rank is used only when both licenses have one. If only one is known,
                // both fall through to the SortingType rules.
                if (preservedLicenseDisplayOrder.TryGetValue(l0.UniqueId, out var rank0) &&
                    preservedLicenseDisplayOrder.TryGetValue(l1.UniqueId, out var rank1))
                {
                    return rank0.CompareTo(rank1);
                }
                
                // Each rule compares booleans and negates the result, so true sorts first. For
                // example, l0 in use and l1 unused gives true.CompareTo(false) = 1, returned as
                // -1, which puts l0 first.
                switch (this.sortingType)
                {
                    // Default order: in use or roaming and started, then in use or roaming and
                    // waiting to start, then licenses that are neither expired nor viewer
                    // licenses, then expired trials, then viewer licenses, then the rest. Ties are
                    // broken by an ordinal name comparison.
                    case SortingType.Default:
                    {
                        // In Use or Roaming, but not waiting to start
                        bool isUsed0 = (l0.Usage == LicenseUsage.InUse || l0.Usage == LicenseUsage.Roaming) && l0.State != TLicenseState.STATE_LATER;
                        bool isUsed1 = (l1.Usage == LicenseUsage.InUse || l1.Usage == LicenseUsage.Roaming) && l1.State != TLicenseState.STATE_LATER;
                        int compare = isUsed0.CompareTo(isUsed1);
                        if (compare != 0)
                            return -compare;
                        
                        // Licenses that are waiting to start
                        bool isWaitingToStart0 = (l0.Usage == LicenseUsage.InUse || l0.Usage == LicenseUsage.Roaming) && l0.State == TLicenseState.STATE_LATER;
                        bool isWaitingToStart1 = (l1.Usage == LicenseUsage.InUse || l1.Usage == LicenseUsage.Roaming) && l1.State == TLicenseState.STATE_LATER;
                        int later = isWaitingToStart0.CompareTo(isWaitingToStart1);
                        if (later != 0)
                            return -later;
                        
                        // other types
                        bool isExpired0 = l0.ExpireState == LicenseExpireState.Expired;
                        bool isExpired1 = l1.ExpireState == LicenseExpireState.Expired;
                        bool isViewer0 = l0.LicenseType == TLicenseType.TLFloatingViewer;
                        bool isViewer1 = l1.LicenseType == TLicenseType.TLFloatingViewer;
                        bool isElse0 = !isExpired0 && !isViewer0;
                        bool isElse1 = !isExpired1 && !isViewer1;
                        // This tier groups licenses that are neither expired nor TLFloatingViewer
                        // ahead of expired or viewer licenses.
                        compare = isElse0.CompareTo(isElse1);
                        if (compare != 0)
                            return -compare;
                        // Among the remaining expired or viewer licenses, expired trials come
                        // before other expired licenses and viewers.
                        bool isTrial0 = l0.LicenseType == TLicenseType.TLTrial;
                        bool isTrial1 = l1.LicenseType == TLicenseType.TLTrial;
                        bool isTrialExpired0 = isTrial0 && isExpired0;
                        bool isTrialExpired1 = isTrial1 && isExpired1;
                        compare = isTrialExpired0.CompareTo(isTrialExpired1);
                        if (compare != 0)
                            return -compare;
                        compare = isViewer0.CompareTo(isViewer1);
                        if (compare != 0)
                            return -compare;
                        // Ordinal comparison is case-sensitive, so "Zeta" sorts before "alpha".
                        return string.Compare(l0.Name, l1.Name, StringComparison.Ordinal);
                    }
                    case SortingType.ProductNameAZ:
                        return string.Compare(l0.Name, l1.Name, StringComparison.Ordinal);

                    // Negating the ordinal result reverses the A-Z order; the stored rank still
                    // takes priority over it.
                    case SortingType.ProductNameZA:
                        return -string.Compare(l0.Name, l1.Name, StringComparison.Ordinal);
                    
                    // Free seats are SeatsCount minus SeatsUsed, and more free seats come first.
                    // For example, 10-3=7 against 8-3=5 gives 7.CompareTo(5) = 1, returned as -1,
                    // so the first license leads.
                    case SortingType.FreeSeats:
                    {
                        int free0 = l0.SeatsCount - l0.SeatsUsed;
                        int free1 = l1.SeatsCount - l1.SeatsUsed;
                        int compare = free0.CompareTo(free1);
                        if (compare != 0)
                            return -compare;
                        return string.Compare(l0.Name, l1.Name, StringComparison.Ordinal);
                    }
                    
                    case SortingType.LicenseType:
                    {
                        // The comparison is not negated here, so sources earlier in
                        // OrderedLicenseSources come first.
                        int compare = OrderedLicenseSources.IndexOf(l0.LicenseSource).CompareTo(OrderedLicenseSources.IndexOf(l1.LicenseSource));
                        if (compare != 0)
                            return compare;
                        return string.Compare(l0.Name, l1.Name, StringComparison.Ordinal);
                    }
                    default:
                        throw new InvalidOperationException("unsupported SortingType");
                }
            }
        }

        /// <summary>
        /// Builds Items from the given licenses in comparer order, records each license's new
        /// position, and derives IsViewOnlyLicense, HasExpired and the title. Callers clear Items
        /// and the lookup first. A UniqueId that appears twice makes Dictionary.Add throw partway
        /// through the list.
        /// </summary>
        private void LoadLicenses(IEnumerable<License> licenses)
        {
            var licensesList = licenses
                .OrderBy(l => l, new LicenseComparer(this.preservedLicenseDisplayOrder, this.SortingType)).ToList();

            // Starts as true and stays true only if no license in the list is a non-viewer
            // license. An empty list therefore leaves it true.
            this.isViewOnlyLicense = true;

            bool isViewerLicenseFound = false;
            int usedLicensesCount = 0;
            // The stored order is rebuilt from scratch here, so licenses that were not passed in
            // lose their old rank.
            this.preservedLicenseDisplayOrder.Clear();
            int n = 0;
            foreach (var license in licensesList)
            {
                this.preservedLicenseDisplayOrder[license.UniqueId] = n++;
                LicenseBaseViewModel licenseModel = null;
                if (license.LicenseType == TLicenseType.TLFloatingViewer)
                {
                    licenseModel = new ViewerLicenseViewModel(license, this.repository, Messenger, accountViewModel.Value);
                    isViewerLicenseFound = true;
                }
                else
                {
                    licenseModel = new LicenseViewModel(license, this.repository, Messenger, accountViewModel.Value);
                    this.isViewOnlyLicense = false;
                }

                // This method only ever sets HasExpired to true. Expired trials are excluded here,
                // as they are in the HideExpired filter.
                if (!HasExpired && license.LicenseType != TLicenseType.TLTrial && license.ExpireState == LicenseExpireState.Expired)
                {
                    HasExpired = true;
                }

                if (license.Usage == LicenseUsage.InUse || license.Usage == LicenseUsage.Roaming)
                {
                    usedLicensesCount++;
                }

                Items.Add(licenseModel);

                this.licensesByUniqueIdLookup.Add(licenseModel.UniqueId, licenseModel);
            }

            // When the list has no viewer license and the account is connected, a placeholder
            // viewer entry is appended after the sorted items. It has no stored rank and no lookup
            // entry, so UpdateData cannot refresh it by UniqueId.
            if (!isViewerLicenseFound && repository.GetIsConnectedToMelnotroAccount())
            {
                Items.Add(new ViewerLicenseViewModel(License.NewViewerLicense, repository, this.Messenger, accountViewModel.Value));
            }

            // Roaming licenses count as in use for the title. For example, 3 used licenses formats
            // the multiple-in-use text with 3.
            switch (usedLicensesCount)
            {
                case 0:
                    this.title = Resources.LicensesView_Licenses_TitleNoLicensesInUse;
                    break;

                case 1:
                    this.title = Resources.LicensesView_Licenses_Title1LicenseInUse;
                    break;
                
                default:
                    this.title = string.Format(Resources.LicensesView_Licenses_TitleMultipleLicensesInUse, usedLicensesCount);
                    break;
            }

            // The title and view-only flag are stored in fields that do not raise notifications,
            // so bindings are told about them explicitly here.
            OnPropertyChanged(nameof(Title));
            OnPropertyChanged(nameof(LotsOfLicenses));
            OnPropertyChanged(nameof(IsViewOnlyLicense));

            ItemsView.Refresh();
        }

        /// <summary>
        /// The busy flag is raised before the await and cleared in finally, on success, on handled
        /// failure or on any other exception. Only RequestLicenseException is caught and shown as a
        /// message; a false result shows nothing.
        /// </summary>
        private async void RequestAccessForLicenses()
        {
            this.IsAccessForLicensesRequesting = true;
            try
            {
                var success = await this.repository.RequestAccessForLicenses();
                if (success)
                {
                    // Records the sent request in the tracker and raises
                    // IsAccessForLicensesRequested before the confirmation box is shown.
                    this.OnAccessForLicensesRequested();
                    MessageBox.ShowInfo(string.Format(Resources.LicensesView_Licenses_Request_Description, DXP.GlobalVars.Client.GetProductName()), Resources.LicensesView_Licenses_Request_RequestSent);
                }
            }
            catch (RequestLicenseException ex)
            {
                // Contact-support takes priority over contact-admin when both flags are set. Each
                // box's action opens the help center or contacts the admins through the
                // repository.
                if (ex.ShowContactSupport)
                {
                    MessageBox.Show(
                        Resources.LicensesView_Licenses_Request_FailedText3, Resources.LicensesView_Licenses_Request_FailedText4, Resources.LicensesView_Licenses_Request_FailedText5, () => { this.repository.OpenHelpCenter(); }, ex.Header, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                }
                else if (ex.ShowContactAdmin)
                {
                    MessageBox.Show(
                        Resources.LicensesView_Licenses_Request_FailedText0, Resources.LicensesView_Licenses_Request_FailedText1, Resources.LicensesView_Licenses_Request_FailedText2, () => { this.repository.ContactWithAdmins(); }, ex.Header, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                }
                else
                {
                    MessageBox.ShowError(ex.Message, ex.Header);
                }
            }
            finally
            {
                this.IsAccessForLicensesRequesting = false;
            }
        }
        
        /// <summary>
        /// A false result does nothing. On success, the repository is asked to refresh license
        /// info; the list is not reloaded here.
        /// </summary>
        private async void RequestTrialLicense()
        {
            try
            {
                var success = await this.repository.RequestTrialLicense();
                if (success)
                {
                    this.repository.RefreshLicenseInfo(false);
                }
            }
            catch (RequestLicenseException ex)
            {
                // Unlike the access request, this checks only the contact-admin flag. Any other
                // RequestLicenseException shows its own message and header.
                if (ex.ShowContactAdmin)
                {
                    MessageBox.Show(
                        Resources.LicensesView_Licenses_Request_FailedText0, Resources.LicensesView_Licenses_Request_FailedText1, Resources.LicensesView_Licenses_Request_FailedText2, () => { this.repository.ContactWithAdmins(); }, ex.Header, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                }
                else
                {
                    MessageBox.ShowError(ex.Message, ex.Header);
                }
            }
        }

        private void SelectStandaloneFile()
        {
            this.repository.AddStandaloneLicense();
        }
        
        private bool CanConnectToPrivateServer()
        {
            return this.repository.CanConnectToPrivateServer();
        }
        
        private void ConnectToPrivateServer()
        {
            this.repository.ConnectToPrivateServer();
        }
        
        /// <summary>
        /// Hides objects that are not license view models, and hides expired non-trial licenses
        /// while HideExpired is set. With an empty search everything else is shown; otherwise a
        /// license is shown when any of its text fields or status tags contains the search text.
        /// </summary>
        private bool OnFilter(object obj)
        {
            if (!(obj is LicenseBaseViewModel licenseViewModel))
            {
                return false;
            }
            else if (this.HideExpired && licenseViewModel.LicenseType != TLicenseType.TLTrial && licenseViewModel.ExpireState == LicenseExpireState.Expired)
            {
                return false;
            }
            else if (string.IsNullOrEmpty(SearchString))
            {
                return true;
            }

            // Both the search and each field are lowered, so matching ignores case. For example,
            // "PRO" matches a name "Pro Edition".
            var search = SearchString.ToLower();

            if (!string.IsNullOrWhiteSpace(licenseViewModel.Name) && licenseViewModel.Name.ToLower().Contains(search))
            {
                return true;
            }

            if (!string.IsNullOrWhiteSpace(licenseViewModel.SubscriptionRenew) && licenseViewModel.SubscriptionRenew.ToLower().Contains(search))
            {
                return true;
            }

            if (!string.IsNullOrWhiteSpace(licenseViewModel.GeoScopeString) && licenseViewModel.GeoScopeString.ToLower().Contains(search))
            {
                return true;
            }
            
            if (!string.IsNullOrWhiteSpace(licenseViewModel.LicenseTypeString) && licenseViewModel.LicenseTypeString.ToLower().Contains(search))
            {
                return true;
            }
            
            if (!string.IsNullOrWhiteSpace(licenseViewModel.LicenseSourceString) && licenseViewModel.LicenseSourceString.ToLower().Contains(search))
            {
                return true;
            }
            
            if (!string.IsNullOrWhiteSpace(licenseViewModel.ActivationCode) && licenseViewModel.ActivationCode.ToLower().Contains(search))
            {
                return true;
            }

            if (!string.IsNullOrWhiteSpace(licenseViewModel.SeatsString) && licenseViewModel.SeatsString.ToLower().Contains(search))
            {
                return true;
            }

            // Status tags match by their localized text, and only when the state that displays
            // them applies. For example, typing part of the in-use tag finds in-use licenses that
            // are valid for this build.
            if (licenseViewModel.Usage == LicenseUsage.InUse && !licenseViewModel.InvalidForThisBuild &&
                Resources.LicensesView_Licenses_InUseTag.ToLower().Contains(search))
            {
                return true;
            }

            if (licenseViewModel.Usage == LicenseUsage.InUse && !licenseViewModel.InvalidForThisBuild && licenseViewModel.LicenseSource == TLicenseSource.SOURCE_ACTIVATION_CODE &&
                Resources.LicensesView_Licenses_Activated.ToLower().Contains(search))
            {
                return true;
            }

            if (licenseViewModel.Usage == LicenseUsage.Roaming && !licenseViewModel.InvalidForThisBuild &&
                Resources.LicensesView_Licenses_RoamingTag.ToLower().Contains(search))
            {
                return true;
            }

            if (licenseViewModel.InvalidForThisBuild && Resources.LicensesView_Licenses_NotSupportedTag.ToLower().Contains(search))
            {
                return true;
            }

            // The expiration description is searched only for licenses that expire soon; expired
            // ones match on the expired tag below.
            if (licenseViewModel.ExpireState == LicenseExpireState.ExpiresSoon &&
                licenseViewModel.ExpirationDescription.ToLower().Contains(search))
            {
                return true;
            }

            if (licenseViewModel.ExpireState == LicenseExpireState.Expired &&
                Resources.LicensesView_Licenses_Expired.ToLower().Contains(search))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Negative codes from -2 to -5 select one license source to refetch, and -6 does nothing.
        /// Any other code is passed to the repository as a serial number: matching UniqueIds are
        /// refreshed in place, and when none are returned the whole list is reloaded.
        /// </summary>
        public override async Task UpdateData(long updateCode)
        {
            if (updateCode == -6)
            {
                return;
            }
            
            TLicenseSource? source = null;
            
            switch (updateCode)
            {
                case -2: source = TLicenseSource.SOURCE_LOCALMACHINE; break;
                case -3: source = TLicenseSource.SOURCE_ACTIVATION_CODE; break;
                case -4: source = TLicenseSource.SOURCE_CLOUD; break;
                case -5: source = TLicenseSource.SOURCE_ENTERPRISE; break;
            }
            
            if (source != null)
            {
                UpdateLicensesBySource(source.Value);
            }
            else
            {
                var uniqueIds = this.repository.GetLicenseUniqueIdsBySerialNumber(updateCode);
                if (uniqueIds != null && uniqueIds.GetCount() > 0)
                {
                    for (int i = 0; i < uniqueIds.GetCount(); i++)
                    {
                        // UniqueIds with no loaded view model are skipped, so new licenses do not
                        // appear through this path.
                        if (this.licensesByUniqueIdLookup.TryGetValue(uniqueIds.GetItem(i), out var licenseViewModel))
                        {
                            UpdateSingleLicense(licenseViewModel);
                        }
                    }
                }
                else
                {
                    // Clears Items and the lookup but keeps the stored order, so licenses already
                    // shown stay in place after the reload.
                    this.licensesByUniqueIdLookup.Clear();
                    this.Items.Clear();
        
                    await this.LoadLicenses();
                }
            }
        }

        /// <summary>
        /// A license that the repository no longer returns is left unchanged in the list and is not
        /// removed.
        /// </summary>
        private void UpdateSingleLicense(LicenseBaseViewModel licenseViewModel)
        {
            var license = this.repository.GetLicenseByUniqueId(licenseViewModel.UniqueId);

            if (license == null)
                return;

            licenseViewModel.Refresh(license);
        }

        /// <summary>
        /// Rebuilds the list with the given source refetched from the repository and every other
        /// source's License models taken from the current view models. Grouping by source in a
        /// SortedDictionary only sets the input order, because LoadLicenses sorts again with the
        /// comparer.
        /// </summary>
        private void UpdateLicensesBySource(TLicenseSource source)
        {
            var data = new SortedDictionary<TLicenseSource, IEnumerable<License>>();

            var licensesBySource = this.repository.GetAvailableLicensesBySource(source);
            this.GetAllowedOperations(licensesBySource);

            data[source] = licensesBySource;

            // Runs before Items is cleared, because the licenses for the other sources come from
            // the view models themselves.
            foreach (var viewModel in Items)
            {
                if (viewModel.LicenseSource != source)
                {
                    if (!data.TryGetValue(viewModel.LicenseSource, out var licenses))
                    {
                        licenses = new List<License>();
                        data[viewModel.LicenseSource] = licenses;
                    }

                    ((List<License>)licenses).Add(viewModel.License);
                }
            }

            // The stored order is not cleared, so licenses from untouched sources keep their
            // previous positions after the rebuild.
            this.licensesByUniqueIdLookup.Clear();
            this.Items.Clear();
            
            LoadLicenses(data.SelectMany(p => p.Value));
        }

        /// <summary>
        /// Does nothing for an empty list. Otherwise it sends the non-empty GUIDs to the repository
        /// in one call; licenses without a GUID are left out.
        /// </summary>
        private void GetAllowedOperations(IReadOnlyList<License> licenses)
        {
            if (licenses.Count <= 0)
            {
                return;
            }

            var guids = licenses.Where(license => !string.IsNullOrEmpty(license.GUID)).Select(license => license.GUID).ToList();
            this.repository.GetAllowedOperations(guids);
        }
        
        /// <summary>
        /// If the client or its options manager is missing, HideExpired keeps its default of false.
        /// The value is read from the LicenseManager section, defaulting to false.
        /// </summary>
        private void LoadHideExpiredSetting()
        {
            var optionsReader = DXP.GlobalVars.Client?.GetOptionsManager()?.GetOptionsReader("LicenseManager", string.Empty);
            if (optionsReader == null)
            {
                return;
            }

            hideExpired = optionsReader.ReadBoolean("LicenseManager", "HideExpired", false);
        }
        
        /// <summary>
        /// Writes the current HideExpired value under the same section and key that
        /// LoadHideExpiredSetting reads. Nothing is written when no options writer is available.
        /// </summary>
        private void SaveHideExpiredSetting()
        {
            var optionsWriter = DXP.GlobalVars.Client?.GetOptionsManager()?.GetOptionsWriter("LicenseManager");
            if (optionsWriter == null)
            {
                return;
            }
            
            optionsWriter.WriteBoolean("LicenseManager", "HideExpired", HideExpired);
        }
    }
}
