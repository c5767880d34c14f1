/*
 * Contract for all license data and actions the views use. It covers account sign-in and sign-out,
 * listing and acting on licenses, store requests, private and known servers, seats, and
 * allowed-operation checks. Many actions come in pairs, a Can method a view can use to enable a
 * command and a method that performs it. Synchronous actions return a Boolean result or nothing,
 * while the account fetch, the license list and the store requests return tasks. Initialize takes
 * the license UI manager, and SubscribeChangesAndRefresh and UnsubscribeChanges start and stop
 * change tracking.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.License.FrameViews.Models.Licenses;
using Melnotro.License.FrameViews.Models.Servers;
using RT_CommonInterfaces;
using RT_LicenseManagement;

namespace Melnotro.License.FrameViews.Repositories
{
    using License = Melnotro.License.FrameViews.Models.Licenses.License;

    public interface IRepository
    {
        void Initialize(ILicenseUIManager licenseUiManager);
        void SubscribeChangesAndRefresh();
        void UnsubscribeChanges();

        Boolean CanSignInToMelnotroAccount();
        Boolean SignInToMelnotroAccount();
        Boolean GetIsConnectedToMelnotroAccount();

        void OpenHelpCenter();
        void OpenDashboard();
        void OpenEditUserProfile();

        Boolean CanSignOutFromMelnotroAccount();
        void SignOutFromMelnotroAccount();
        void ContactWithAdmins();
        Task<Account> GetMelnotroAccountInfo();

        Task<IReadOnlyList<License>> GetAvailableLicenses();

        IReadOnlyList<License> GetAvailableLicensesBySource(TLicenseSource sourceType);
        Boolean CanGetViewerLicense();
        Boolean GetViewerLicense();
        Boolean CanUseLicense(License license);
        Boolean UseLicense(License license);
        Boolean CanRoamLicense(License license);
        Boolean RoamLicense(License license);
        Boolean CanReleaseLicense(License license);
        Boolean ReleaseLicense(License license);

        Task<Boolean> RequestAccessForLicenses();
        Task<Boolean> RequestTrialLicense();
        Task<Boolean> RequestAdditionalSeats(License license);
        Task<Boolean> RequestLicRenew(License license);
        Task<Boolean> RequestSubRenew(License license);
        void DownloadLicense(License license);
        Boolean CanDownloadLicense(License license);
        void Renew(License license);

        PrivateServer GetPrivateServerInfo();
        Boolean CanConnectToPrivateServer();
        Boolean ConnectToPrivateServer();
        Boolean CanReconnectToPrivateServer();
        Boolean ReconnectToPrivateServer();
        Boolean CanDisconnectFromServer();
        void DisconnectFromServer(PrivateServer server);
        Boolean CanRemovePrivateServer();
        void RemovePrivateServer();
        IReadOnlyList<KnownServerModel> GetKnownServers();
        Boolean CanReconnectToKnownServer(String serverName);
        Boolean ReconnectToKnownServer(String serverName);

        void AddStandaloneLicense();
        void AddSeat(License license);
        void BuyLicense();
        void TradeIn(License license);
        void HowToRenew();

        void RefreshLicenseInfo(Boolean argShowErrorMsg);

        Boolean CanForceReturnLease(Seat seat, License license);
        void ForceReturnLease(Seat seat, License license);

        Boolean HasLicenses();

        License GetLicenseByUniqueId(String uniqueId);

        /// <summary>
        /// A single serial number can map to several license unique IDs, so this returns a
        /// collection of strings.
        /// </summary>
        IStrings GetLicenseUniqueIdsBySerialNumber(long serialNumber);

        /// <summary>
        /// Read as a plain property; RecalculateOrgSubscriptionLevel is the async way to refresh
        /// it.
        /// </summary>
        String OrgSubscriptionLevel { get; }
        Task RecalculateOrgSubscriptionLevel();

        void ReactivateStandalone(License license);

        void ClearLicenseAllowedOperationsCache();
        /// <summary>
        /// Returns nothing itself. It works alongside ClearLicenseAllowedOperationsCache and the
        /// per-license IsRenewAllowed, IsAddSeatAllowed and IsTradeInAllowed checks below.
        /// </summary>
        void GetAllowedOperations(IReadOnlyList<String> licenseIdList);

        Boolean IsRenewAllowed(License license);

        Boolean IsAddSeatAllowed(License license);

        Boolean IsTradeInAllowed(License license);
    }
}
