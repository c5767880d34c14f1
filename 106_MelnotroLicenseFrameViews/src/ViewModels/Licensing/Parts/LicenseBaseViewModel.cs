using Melnotro.License.FrameViews.Converters;
using Melnotro.License.FrameViews.Infrastructure.ViewModels;
using Melnotro.License.FrameViews.Models.Licenses;
using Melnotro.License.FrameViews.Properties;
using Melnotro.License.FrameViews.Repositories;
using Infrastructure.Messaging.Interfaces;
using RT_LicenseManagement;

namespace Melnotro.License.FrameViews.ViewModels.Licensing.Parts
{
    /// <summary>
    /// One row of the licences list: the licence's texts and states as the list filters, sorts and
    /// shows them. The licence and seat rules stay the host's: the allowed operations come from
    /// the repository (its licence manager).
    /// </summary>
    internal abstract class LicenseBaseViewModel : ViewModelBase
    {
        private readonly IMelnotroAccountViewModel accountViewModel;

        protected LicenseBaseViewModel(
            [NotNull] Models.Licenses.License license,
            [NotNull] IRepository repository,
            [NotNull] IMessenger messenger,
            [NotNull] IMelnotroAccountViewModel accountViewModel)
            : base(messenger)
        {
            License = license;
            Repository = repository;
            this.accountViewModel = accountViewModel;
        }

        public Models.Licenses.License License { get; private set; }

        protected IRepository Repository { get; }

        public string UniqueId => License.UniqueId;

        public long SerialNumber => License.SerialNumber;

        public string Name => License.Name;

        public string ActivationCode => License.ActivationCode;

        public LicenseUsage Usage => License.Usage;

        public TLicenseType LicenseType => License.LicenseType;

        public TLicenseSource LicenseSource => License.LicenseSource;

        public LicenseExpireState ExpireState => License.ExpireState;

        public virtual string SubscriptionRenew => License.SubscriptionRenew;

        public string GeoScopeString => GeoScopeConverter.TryGetGeoScopeStr(License.GeoScope, out var text) ? text : License.GeoScope;

        public virtual string LicenseTypeString => LicenseTypeConverter.TryGetLicenseTypeString(LicenseType, out var text) ? text : null;

        /// <summary>
        /// A licence file on this machine is a standalone licence, a private server's an
        /// enterprise one, the account's a cloud (on-demand) one.
        /// </summary>
        public string LicenseSourceString
        {
            get
            {
                switch (LicenseSource)
                {
                    case TLicenseSource.SOURCE_LOCALMACHINE: return Resources.LicensesView_Licenses_Standalone;
                    case TLicenseSource.SOURCE_ENTERPRISE: return Resources.SignInView_PrivateServer;
                    case TLicenseSource.SOURCE_CLOUD: return Resources.LicensesView_Licenses_OnDemand;
                    case TLicenseSource.SOURCE_ACTIVATION_CODE: return Resources.LicensesView_Licenses_Activated;
                }
                return null;
            }
        }

        public string SeatsString => string.Format("{0}/{1}", License.SeatsUsed, License.SeatsCount);

        public string ExpirationDescription => string.Format("{0} {1}", Resources.LicensesView_Licenses_ExpirationDescription, License.ExpirationDate);

        /// <summary>
        /// A licence of another product than the one running does not serve this build.
        /// </summary>
        public bool InvalidForThisBuild => !string.IsNullOrEmpty(License.ProductName) &&
                                           DXP.GlobalVars.Client != null &&
                                           License.ProductName != DXP.GlobalVars.Client.GetProductName();

        public bool IsStandAlone => LicenseSource == TLicenseSource.SOURCE_LOCALMACHINE;

        public bool IsAdmin => this.accountViewModel.IsAdmin;

        public bool IsRenewRequested => SentRequestsTracker.IsRenewRequested(SerialNumber);

        public bool CanRenew => Repository.IsRenewAllowed(License);

        public bool CanAddSeat => Repository.IsAddSeatAllowed(License);

        /// <summary>
        /// An admin who may not trade the licence in is sent to Contact Us.
        /// </summary>
        public bool IsContactUsVisible => IsAdmin && !Repository.IsTradeInAllowed(License);

        /// <summary>
        /// A licence that expires soon or has expired asks the user to act.
        /// </summary>
        public virtual bool IsUserActionRequires => ExpireState != LicenseExpireState.None;

        protected virtual bool CanRoamLicense() => false;

        /// <summary>
        /// The same licence read again from the host: every text and state is raised anew.
        /// </summary>
        public void Refresh(Models.Licenses.License license)
        {
            License = license;
            OnPropertyChanged(string.Empty);
        }
    }
}
