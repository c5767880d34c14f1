/*
 * Presents the signed-in account on the licensing screen: profile, company, subscription level and
 * admin flag, plus commands that forward to the repository. LoadData fetches the account into
 * userAccount. The display properties read through it with fallbacks, so the view shows
 * placeholder text, null or false before loading and after UnloadData. Commands are created once
 * on first read. Sign-in and sign-out raise a change for every property, because connection state
 * drives Title and whether the main command is visible. UpdateData always refreshes the
 * subscription level and reloads the account only for codes 0 and -6.
 */
using System.Threading.Tasks;
using Melnotro.Controls.Wpf;
using Melnotro.License.FrameViews.Infrastructure.ViewModels;
using Melnotro.License.FrameViews.Models.Licenses;
using Melnotro.License.FrameViews.Properties;
using Melnotro.License.FrameViews.Repositories;
using Infrastructure.Messaging.Interfaces;
using System.Windows.Input;
using System.Windows.Media;
using DXP;
using Melnotro.License.Common;

namespace Melnotro.License.FrameViews.ViewModels.Licensing.Parts
{
    public sealed class MelnotroAccountViewModel : ContentPartViewModel, IMelnotroAccountViewModel
    {
        private readonly IRepository repository;

        /// <summary>
        /// Null until LoadData completes and again after UnloadData.
        /// </summary>
        private Account userAccount;
        private ICommand editUserProfileCommand;
        private ICommand openDashboardCommand;
        private ICommand signOutCommand;
        private ICommand helpCenterCommand;
        private ICommand contactWithAdminsCommand;
        private ICommand signInCommand;
        private ICommand refreshCommand;
        private bool isLoading;
        private string appIconName;

        public MelnotroAccountViewModel(IRepository repository, IMessenger messenger)
            : base(messenger)
        {
            this.repository = repository;

            // Set once; the label does not follow connection state. Only IsMainCommandVisible
            // does.
            MainCommandName = Resources
                .LicensesView_Account_SignOut;
        }
        public override void Initialize(object options = null)
        {
            base.Initialize(options);
            // ParentViewModel is assigned only when options is an IContentViewModel. Null or other
            // options leave it unchanged.
            if (options is IContentViewModel parent)
            {
                ParentViewModel = parent;
            }
        }

        /// <summary>
        /// Queries the repository on every read, so the view only shows a new title after a change
        /// notification.
        /// </summary>
        public override string Title => IsConnected
                                        ? Resources.LicensesView_Account_Title
                                        : Resources.LicensesView_Account_Title_Unconnected;

        public override IContentViewModel ParentViewModel { get; protected set; }

        public string ProfilePicturePath => userAccount?.ProfilePicturePath;

        public ImageSource DefaultProfilePictureSource => userAccount?.DefaultProfilePictureSource;

        /// <summary>
        /// False both when no account is loaded and when its picture path is empty.
        /// </summary>
        public bool HasProfilePicture => !string.IsNullOrEmpty(userAccount?.ProfilePicturePath);

        public string UserProfile => userAccount?.UserName ?? Resources.Shared_NotAvailableValue;
        public string UserInitials => userAccount?.UserInitials;
        public string Company => userAccount?.Company ?? Resources.Shared_NotAvailableValue;

        /// <summary>
        /// Reads the repository rather than userAccount, so it reflects the level recalculated by
        /// the parent's UpdateData without reloading the account.
        /// </summary>
        public string SubscriptionLevel => repository.OrgSubscriptionLevel
                                           ?? Resources.Shared_NotAvailableValue;

        public bool IsAdmin => userAccount?.IsAdmin ?? false;
        public bool IsLoading
        {
            get => isLoading;
            set => Set(ref this.isLoading, value);
        }

        /// <summary>
        /// Evaluated on every read rather than cached.
        /// </summary>
        public bool SupportsSubscription => GlobalVars.Client.ProductInfo().SupportsUIFeature("Subscriptions", true);
        public ICommand EditUserProfileCommand =>
            editUserProfileCommand ??
            (editUserProfileCommand = new SimpleCommand(EditUserProfile));

        public ICommand OpenDashboardCommand =>
            openDashboardCommand ??
            (openDashboardCommand = new SimpleCommand(OpenDashboard));

        /// <summary>
        /// The main command is sign-out, and its CanExecute is asked of the repository each time
        /// WPF queries it.
        /// </summary>
        public override ICommand MainCommand =>
            signOutCommand ??
            (signOutCommand = new SimpleCommand(SignOut, CanSignOut));

        public override string MainCommandName { get; }
        public override bool IsMainCommandVisible => IsConnected;

        public ICommand SignInCommand =>
            signInCommand ??
            (signInCommand = new SimpleCommand(SignIn, CanSignIn));

        public ICommand HelpCenterCommand =>
             helpCenterCommand ??
            (helpCenterCommand = new SimpleCommand(HelpCenter));

        public ICommand ContactWithAdminsCommand =>
             contactWithAdminsCommand ??
            (contactWithAdminsCommand = new SimpleCommand(ContactWithAdmins));

        public ICommand RefreshLicensesCommand =>
              refreshCommand ??
            (refreshCommand = new SimpleCommand(RefreshLicensesList));

        /// <summary>
        /// Not cached; Title and IsMainCommandVisible derive from it and refresh in the view only
        /// when a notification is raised.
        /// </summary>
        public bool IsConnected => repository.GetIsConnectedToMelnotroAccount();

        public string AppIconName => appIconName ?? (appIconName = CalculateAppIconTemplate());

        private void ContactWithAdmins()
        {
            repository.ContactWithAdmins();
        }

        private void HelpCenter()
        {
            repository.OpenHelpCenter();
        }

        private void OpenDashboard()
        {
            repository.OpenDashboard();
        }

        private void EditUserProfile()
        {
            repository.OpenEditUserProfile();
        }

        private bool CanSignOut()
        {
            return  repository.CanSignOutFromMelnotroAccount() ;
        }

        private void SignOut()
        {
            repository.SignOutFromMelnotroAccount();
            // An empty property name tells WPF bindings that every property may have changed, so
            // Title and command visibility re-read the connection state. The account data itself
            // is not reloaded here.
            OnPropertyChanged(string.Empty);
        }

        private bool CanSignIn()
        {
            return repository.CanSignInToMelnotroAccount();
        }

        private void SignIn()
        {
            repository.SignInToMelnotroAccount();
            OnPropertyChanged(string.Empty);
        }

        private void RefreshLicensesList()
        {
            repository.RefreshLicenseInfo(true);
        }

        public override async Task LoadData()
        {
            // Set before the await so the view can show progress. The finally block clears it and
            // raises every property even if the fetch throws, in which case userAccount keeps its
            // earlier value and the exception propagates.
            IsLoading = true;
            try
            {
                userAccount = await repository.GetMelnotroAccountInfo();
            }
            finally
            {
                IsLoading = false;
                OnPropertyChanged(string.Empty);
            }
        }

        public override void UnloadData()
        {
            // No notification is raised, so bound values keep showing until the next property
            // change.
            userAccount = null;
        }

        public override async Task UpdateData(long updateCode)
        {
            // Raised for every code. For example, -4 refreshes the displayed level from the
            // repository without refetching the account.
            OnPropertyChanged(nameof(SubscriptionLevel));

            if (updateCode == 0 || updateCode == -6)
            {
                await LoadData();
                // LoadData has already raised all properties in its finally block, so this raises
                // them a second time.
                OnPropertyChanged(string.Empty);
            }
        }
    }
}
