/*
 * Presents the host's licence UI manager and the store service to the licence views as plain
 * models and yes/no answers. Until Initialize supplies a manager, every manager-backed query
 * returns false, null or an empty list, and every manager-backed action does nothing. Host
 * licences are re-read by index on each call and converted to License models. Individual licences
 * are found again by unique id whenever an action needs one. Answers about allowed operations come
 * from the store asynchronously and are cached, and the views are told through the messenger when
 * a refresh starts and when allowed operations change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.License.FrameViews.LicenseRequest;
using Melnotro.License.FrameViews.Messages;
using Melnotro.License.FrameViews.Models.Licenses;
using Melnotro.License.FrameViews.Models.Servers;
using Infrastructure.Messaging.Interfaces;
using RT_CommonInterfaces;
using RT_LicenseManagement;

namespace Melnotro.License.FrameViews.Repositories
{
    using License = Melnotro.License.FrameViews.Models.Licenses.License;

    /// <summary>
    /// The views' repository over the host's licence UI manager (its licences, account and private
    /// server) and the store service (requests, allowed operations). Every licence check is the
    /// host's: this class only asks and passes the answer on.
    /// </summary>
    internal sealed class Repository : IRepository, IDisposable
    {
        /// <summary>A licence whose expiry is this close counts as expiring soon.</summary>
        private const double ExpiresSoonDays = 30;

        private readonly IMelnotroStoreService storeService;
        private readonly IMessenger messenger;
        /// <summary>
        /// Filled only by GetAllowedOperations callbacks; the IsRenewAllowed, IsAddSeatAllowed and
        /// IsTradeInAllowed checks read from it.
        /// </summary>
        private readonly LicenseAllowedOperationsCache allowedOperations = new LicenseAllowedOperationsCache();
        private ILicenseUIManager manager;

        public Repository(IMelnotroStoreService storeService, IMessenger messenger)
        {
            this.storeService = storeService;
            this.messenger = messenger;
        }

        public void Initialize(ILicenseUIManager licenseUiManager) => this.manager = licenseUiManager;

        /// <summary>
        /// Performs a refresh without error messages; there is no change subscription to set up, so
        /// UnsubscribeChanges has nothing to undo.
        /// </summary>
        public void SubscribeChangesAndRefresh() => RefreshLicenseInfo(false);

        public void UnsubscribeChanges() { }

        public void Dispose() => UnsubscribeChanges();

        /// <summary>
        /// Fetched from the manager on every access, so each call sees the host's current account
        /// object.
        /// </summary>
        private ILMBaseUserInfo Account => this.manager?.GetAccountInfo();

        private ILMBaseUserInfo Server => this.manager?.GetPrivateServerInfo();

        public bool CanSignInToMelnotroAccount() => Account?.CanConnect() ?? false;

        public bool SignInToMelnotroAccount()
        {
            if (!CanSignInToMelnotroAccount()) return false;
            Account.Connect();
            // Returns the connection state read after Connect, so a Connect that did not connect
            // gives false.
            return GetIsConnectedToMelnotroAccount();
        }

        public bool GetIsConnectedToMelnotroAccount() => Account?.GetIsConnected() ?? false;

        public bool CanSignOutFromMelnotroAccount() => Account?.CanDisconnect() ?? false;

        public void SignOutFromMelnotroAccount() => Account?.Disconnect();

        /// <summary>
        /// Each account page is opened by its page name. Licence-specific pages below pass the
        /// licence GUID in place of the empty string.
        /// </summary>
        public void OpenHelpCenter() => this.manager?.OpenAccountPage("HelpCenter", string.Empty);
        public void OpenDashboard() => this.manager?.OpenAccountPage("Dashboard", string.Empty);
        public void OpenEditUserProfile() => this.manager?.OpenAccountPage("Profile", string.Empty);
        public void ContactWithAdmins() => this.manager?.OpenAccountPage("ContactAdmins", string.Empty);
        public void BuyLicense() => this.manager?.OpenAccountPage("Buy", string.Empty);
        public void HowToRenew() => this.manager?.OpenAccountPage("HowToRenew", string.Empty);
        public void AddSeat(License license) => this.manager?.OpenAccountPage("AddSeat", license.GUID);
        public void Renew(License license) => this.manager?.OpenAccountPage("Renew", license.GUID);
        public void TradeIn(License license) => this.manager?.OpenAccountPage("TradeIn", license.GUID);

        public Task<Account> GetMelnotroAccountInfo()
        {
            var account = Account;
            // A missing or disconnected account yields a completed task with null, not an empty
            // Account.
            if (account == null || !account.GetIsConnected()) return Task.FromResult<Account>(null);
            return Task.FromResult(new Account
            {
                UserName = account.GetUserName(),
                UserInitials = account.GetUserInitials(),
                Company = account.GetCompanyName(),
                IsAdmin = account.GetIsAdmin(),
            });
        }

        /// <summary>The host's licences, as it hands them out; none without a manager.</summary>
        private IEnumerable<ILMLicense> HostLicenses()
        {
            // Lazy: the host is queried only while the caller enumerates. Null entries are
            // skipped, so the count can exceed the number yielded.
            if (this.manager == null) yield break;
            int count = this.manager.GetLicenseCount();
            for (int i = 0; i < count; i++)
            {
                var license = this.manager.GetLicense(i);
                if (license != null) yield return license;
            }
        }

        /// <summary>
        /// Matches by unique id against a fresh enumeration, so each action looks the licence up
        /// again. A null model compares against a null id.
        /// </summary>
        private ILMLicense HostLicense(License license) =>
            HostLicenses().FirstOrDefault(l => l.GetUniqueId() == license?.UniqueId);

        private static License ToModel(ILMLicense l)
        {
            // The host gives dates as OLE Automation date numbers. A value of zero or less means
            // no expiry: the state stays None and ExpirationDate stays null.
            double expiry = l.GetLicenseExpiryDate();
            var expireState = LicenseExpireState.None;
            if (expiry > 0)
            {
                var date = DateTime.FromOADate(expiry);
                expireState = date < DateTime.Now ? LicenseExpireState.Expired
                    : date < DateTime.Now.AddDays(ExpiresSoonDays) ? LicenseExpireState.ExpiresSoon
                    : LicenseExpireState.None;
            }
            // The subscription date follows the same rule: zero or less leaves SubscriptionRenew
            // null.
            double renew = l.GetSubscriptionExpiryDate();
            var model = new License
            {
                Name = l.GetLicenseName(),
                ProductName = l.GetProductName(),
                ExpirationDate = expiry > 0 ? DateTime.FromOADate(expiry).ToShortDateString() : null,
                SubscriptionRenew = renew > 0 ? DateTime.FromOADate(renew).ToShortDateString() : null,
                SeatsCount = l.GetMaxSeats(),
                GeoScope = l.GetGeoScope(),
                // The host's in-use state, read in the model's order (its members are named nowhere).
                Usage = (LicenseUsage)(int)l.GetInUse(),
                State = l.GetState(),
                ExpireState = expireState,
                LicenseType = l.GetLicenseType(),
                SerialNumber = l.GetSerialNumber(),
                ActivationCode = l.GetActivationCode(),
                GUID = l.GetGUID(),
                LicenseSource = l.GetSource(),
                UniqueId = l.GetUniqueId(),
            };
            // GetSeatCount is called on every pass, and each seat is copied into the model.
            for (int i = 0; i < l.GetSeatCount(); i++)
            {
                var seat = l.GetSeatInfo(i);
                model.AddSeat(new Seat { GUID = seat.GetGUID(), UserName = seat.GetUserName(), Usage = seat.GetUsage(), Expiration = seat.GetExpiration() });
            }
            return model;
        }

        /// <summary>
        /// Already complete when returned: the licences are read and converted synchronously.
        /// </summary>
        public Task<IReadOnlyList<License>> GetAvailableLicenses() =>
            Task.FromResult<IReadOnlyList<License>>(HostLicenses().Select(ToModel).ToList());

        public IReadOnlyList<License> GetAvailableLicensesBySource(TLicenseSource sourceType) =>
            HostLicenses().Where(l => l.GetSource() == sourceType).Select(ToModel).ToList();

        public bool HasLicenses() => HostLicenses().Any();

        public License GetLicenseByUniqueId(string uniqueId)
        {
            var license = HostLicenses().FirstOrDefault(l => l.GetUniqueId() == uniqueId);
            return license == null ? null : ToModel(license);
        }

        public IStrings GetLicenseUniqueIdsBySerialNumber(long serialNumber) => this.manager?.GetLicenseUniqueIdsBySerialNumber(serialNumber);

        public bool CanGetViewerLicense() => this.manager?.CanGetViewerLicense() ?? false;
        public bool GetViewerLicense() => CanGetViewerLicense() && this.manager.GetViewerLicense();

        public bool CanUseLicense(License license) => HostLicense(license)?.CanUse() ?? false;
        public bool UseLicense(License license)
        {
            // Returns true once the host call is made, without reading back any state; Roam and
            // Release below behave the same way.
            if (!CanUseLicense(license)) return false;
            HostLicense(license).UseLicense();
            return true;
        }

        public bool CanRoamLicense(License license) => HostLicense(license)?.CanRoam() ?? false;
        public bool RoamLicense(License license)
        {
            if (!CanRoamLicense(license)) return false;
            HostLicense(license).RoamLicense();
            return true;
        }

        public bool CanReleaseLicense(License license) => HostLicense(license)?.CanRelease() ?? false;
        public bool ReleaseLicense(License license)
        {
            if (!CanReleaseLicense(license)) return false;
            HostLicense(license).ReleaseLicense(false);
            return true;
        }

        public bool CanDownloadLicense(License license) => HostLicense(license)?.CanSave() ?? false;
        public void DownloadLicense(License license)
        {
            // Saves only when the host reports the licence can be saved; otherwise it does
            // nothing, with no result returned.
            if (CanDownloadLicense(license)) HostLicense(license).SaveAsFile();
        }

        /// <summary>
        /// Access, seat and renewal requests go to the store service by licence GUID; only the
        /// trial request goes through the host manager.
        /// </summary>
        public Task<bool> RequestAccessForLicenses() => this.storeService.RequestLicenseAccess();
        public Task<bool> RequestTrialLicense() => Task.FromResult(this.manager?.RequestTrialLicense() ?? false);
        public Task<bool> RequestAdditionalSeats(License license) => this.storeService.RequestLicenseAddSeat(license.GUID);
        public Task<bool> RequestLicRenew(License license) => this.storeService.RequestLicenseRenew(license.GUID);
        public Task<bool> RequestSubRenew(License license) => this.storeService.RequestSubscriptionRenew(license.GUID);

        public PrivateServer GetPrivateServerInfo()
        {
            var server = Server;
            if (server == null) return null;
            return new PrivateServer
            {
                UserProfile = server.GetUserName(),
                Company = server.GetCompanyName(),
                IsConnected = server.GetIsConnected(),
            };
        }

        public bool CanConnectToPrivateServer() => Server?.CanConnect() ?? false;
        public bool ConnectToPrivateServer()
        {
            if (!CanConnectToPrivateServer()) return false;
            Server.Connect();
            // As with the account, success is the connected state read after Connect.
            return Server.GetIsConnected();
        }

        /// <summary>
        /// Reconnecting is the same host call and check as connecting.
        /// </summary>
        public bool CanReconnectToPrivateServer() => CanConnectToPrivateServer();
        public bool ReconnectToPrivateServer() => ConnectToPrivateServer();
        public bool CanDisconnectFromServer() => Server?.CanDisconnect() ?? false;
        public void DisconnectFromServer(PrivateServer server)
        {
            if (CanDisconnectFromServer()) Server.Disconnect();
        }

        public bool CanRemovePrivateServer() => this.manager?.CanRemovePrivateServer() ?? false;
        public void RemovePrivateServer()
        {
            if (CanRemovePrivateServer()) this.manager.RemovePrivateServer();
        }

        public IReadOnlyList<KnownServerModel> GetKnownServers()
        {
            var list = new List<KnownServerModel>();
            var names = this.manager?.GetKnownServers();
            // A null name list counts as zero, giving an empty list rather than null.
            for (int i = 0; i < (names?.GetCount() ?? 0); i++)
                list.Add(new KnownServerModel { ServerName = names.GetItem(i) });
            return list;
        }

        public bool CanReconnectToKnownServer(string serverName) => this.manager?.CanReconnectToKnownServer(serverName) ?? false;
        public bool ReconnectToKnownServer(string serverName) => CanReconnectToKnownServer(serverName) && this.manager.ReconnectToKnownServer(serverName);

        public void AddStandaloneLicense() => this.manager?.AddStandaloneLicense();
        public void ReactivateStandalone(License license) => this.manager?.ReactivateStandalone(license.UniqueId);

        /// <summary>Tells the views a refresh starts, then has the host read its licences again.</summary>
        public void RefreshLicenseInfo(bool argShowErrorMsg)
        {
            // The views are messaged before the host refresh, even when no manager is set.
            this.messenger.Send(new RefreshLicenseInfoExecutingMessage());
            this.manager?.RefreshLicenseInfo(argShowErrorMsg);
        }

        public bool CanForceReturnLease(Seat seat, License license) => this.manager?.CanForceReturnLease(license.UniqueId, seat.GUID) ?? false;
        public void ForceReturnLease(Seat seat, License license)
        {
            if (CanForceReturnLease(seat, license)) this.manager.ForceReturnLease(license.UniqueId, seat.GUID);
        }

        public string OrgSubscriptionLevel { get; private set; }

        /// <summary>
        /// The property keeps its previous value until the store's answer arrives.
        /// </summary>
        public async Task RecalculateOrgSubscriptionLevel() => OrgSubscriptionLevel = await this.storeService.GetOrgSubscriptionLevel();

        public void ClearLicenseAllowedOperationsCache() => this.allowedOperations.Clear();

        /// <summary>Asks the store which operations each licence allows; the views are told when the answer comes.</summary>
        public void GetAllowedOperations(IReadOnlyList<string> licenseIdList)
        {
            // Runs asynchronously. The callback stores the answers for exactly these ids and then
            // messages the views, so the Is...Allowed checks reflect the last answer that has
            // arrived.
            this.storeService.GetAllowedOperationsAsync(licenseIdList, operations =>
            {
                this.allowedOperations.Update(licenseIdList, operations);
                this.messenger.Send(new UpdateAllowedOperationsMessage());
            });
        }

        /// <summary>
        /// Read by licence GUID from the cache alone; no store call is made here.
        /// </summary>
        public bool IsRenewAllowed(License license) => this.allowedOperations.IsOperationAllowed(license.GUID, TLicenseOperation.Renew);
        public bool IsAddSeatAllowed(License license) => this.allowedOperations.IsOperationAllowed(license.GUID, TLicenseOperation.AddSeat);
        public bool IsTradeInAllowed(License license) => this.allowedOperations.IsOperationAllowed(license.GUID, TLicenseOperation.TradeIn);
    }
}
