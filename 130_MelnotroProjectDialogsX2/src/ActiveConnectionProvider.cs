using System;
using System.Collections.Generic;
using System.Linq;
using DXP;
using Melnotro.Dxp.Classes;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Rt_EDMS;
using Rt_Portal;
using EdpUtils = EDP.Utils;

namespace Melnotro.ProjectDialogs.X2
{
    /// <summary>
    /// The host's connections as the dialogs see them: the design server the host is connected to
    /// (its enterprise vault, its user, the vault's features and services), the portal (its sign-in,
    /// global session, account and services) and the workspaces and on-premises servers of the
    /// host's workspace manager. Each value is asked of the host when it is read. Sign-ins and
    /// logins go to the host as its commands; ForceLoadWorkspaces tells the subscribers the
    /// workspaces are there.
    /// </summary>
    public class ActiveConnectionProvider : IActiveConnectionProvider
    {
        // The portal's names of its global services and pages.
        private const string IdentityServiceUrlName = "IdentityServiceURL";
        private const string SharingServiceUrlName = "SharingServiceURL";
        private const string InvitationServiceUrlName = "InvitationServiceURL";
        private const string A365ValidateSessionName = "A365ValidateSession";
        private const string A365InviteToTeamName = "A365InviteToTeam";
        private const string A365UploadsName = "A365Uploads";
        private const string A365SignUpName = "A365SignUp";

        // The vault's services, by their discovery names.
        private const string IdsServiceName = "IDS";
        private const string ProjectsServiceName = "PROJECTS";
        private const string ProjectsUIServiceName = "PROJECTSUI";

        public event EventHandler<EventArgs> OnPortalLoggedIn;
        public event EventHandler<EventArgs> OnPortalLoggedOut;
        public event EventHandler<EventArgs> OnDxpServerConnectChanged;
        public event EventHandler<EventArgs> OnProjectCreationTakenOver;
        public event EventHandler<EventArgs> OnWorkspacesLoaded;
        public event EventHandler<EventArgs> OnRetrievedOperatorAccount;
        public event EventHandler<EventArgs> OnVersionControlAddedRepositoryNotFromUI;
        public event EventHandler<EventArgs> OnActivateWorkspaiceWaitError;

        private static IEDMS_DXPServerManager ServerManager => EdpUtils.GetDXPServerManager();

        private static IEDMS_AFSManager AfsManager => EdpUtils.GetAFSManager();

        private static IPortal Portal => GlobalVars.Portal;

        /// <summary>The connected server's vault; none while the host is not connected.</summary>
        private static IEDMS_Vault Vault => ServerManager is { } manager && manager.IsConnected() ? manager.GetEnterpriseVault() : null;

        private static IEDMS_DXPServerUserInfo User => Vault != null ? ServerManager.GetUserInfo() : null;

        private static bool VaultSupports(string featureName) => Vault?.IsFeatureSupported(featureName) ?? false;

        private static bool UserAllowed(string featureName) => User?.FeatureAllowed(featureName) ?? false;

        /// <summary>A global service's address from the signed-in portal; null when no one is signed in.</summary>
        private static string PortalServiceUrl(string serviceName) => Portal is { } portal && portal.LoggedIn() ? portal.GetPRT_GlobalServiceUrl(serviceName) : null;

        /// <summary>Whether the user lets the program reach the cloud (the network activity monitor's portal area).</summary>
        public bool IsAllowedMelnotroCloud => GlobalVars.ClientAPI.GetNetworkActivityMonitor().AllowedInPreferences(RT_NetworkActivityMonitor.Common.TAllowedNetworkArea.Melnotro);

        public string VaultGuid => Vault?.GetVaultGUID();

        public string ServerOrganizationGuid => User?.GetOrganizationGUID();

        public string AccountGuid => LoggedIn ? Portal.CurrentOperator()?.GetAccountGUID() : null;

        public string GlobalSessionId => LoggedIn ? Portal.SessionHandle() : null;

        public string GloblUserGuid => LoggedIn ? Portal.OperatorGUID() : null;

        public bool IsConnected => Vault != null;

        public bool LoggedIn => Portal?.LoggedIn() ?? false;

        public bool IsAdminUser => User?.GetIsAdmin() ?? false;

        /// <summary>The host tells no guest of a workspace apart from its members here.</summary>
        public bool IsWorkspaceGuest => false;

        public bool IsWipSharingSupport => VaultSupports("WipSharingSupport");

        public bool IsInvitationSupport => VaultSupports("InvitationSupport");

        public bool IsWorkspace => Vault is { } vault && (AfsManager?.IsWorkspace(vault) ?? false);

        public bool IsAdvancedSharingSupport => VaultSupports("AdvancedSharingSupport");

        public bool IsAdvancedSharingLicenseSupport => UserAllowed("Melnotro_AFS_AdvancedSharing");

        public bool IsShareToOrganizationSupport => VaultSupports("ShareToOrganizationSupport");

        public bool IsShareChangeOwnerSupport => VaultSupports("ShareChangeOwnerSupport");

        /// <summary>The workspace the host is connected to names the account's organization.</summary>
        public string AccountOrganizationName => GetConnectedWorkspaceInfo()?.Name;

        public bool IsProjectDesignReviewSupport => VaultSupports("ProjectDesignReviewSupport");

        public bool IsWorkspaceGuestsSupport => UserAllowed("Melnotro_AFS_WorkspaceGuests");

        public bool IsConvertedPublicAclSupport => VaultSupports("ConvertedPublicAclSupport");

        public string GetWorkspaceHostUrl() => Workspaces().FirstOrDefault(w => IsConnectedTo(w.GetVaultGUID()))?.GetHostingUrl();

        public string GetSharingServiceUrl() => PortalServiceUrl(SharingServiceUrlName);

        public string GetIdsServiceUrl() => Vault?.GetServiceURL(IdsServiceName);

        public string GetSystemSessionId() => Vault != null ? ServerManager.GetSessionID() : null;

        /// <summary>The host's workspace manager keeps the workspaces; the subscribers read them again.</summary>
        public void ForceLoadWorkspaces() => OnWorkspacesLoaded?.Invoke(this, EventArgs.Empty);

        public string GetGlobalIdsServiceUrl() => PortalServiceUrl(IdentityServiceUrlName);

        public string GetA365ValidateSessionTemplateUrl() => PortalServiceUrl(A365ValidateSessionName);

        public string GetA365InviteToTeamTemplateUrl() => PortalServiceUrl(A365InviteToTeamName);

        public string GetA365UploadsUrl() => PortalServiceUrl(A365UploadsName);

        public string GetInvitationServiceUrl() => PortalServiceUrl(InvitationServiceUrlName);

        public string GetProjectServiceUrl() => Vault?.GetServiceURL(ProjectsServiceName);

        public string GetVaultServiceUrl() => Vault?.GetServiceURL();

        public string GetProjectUIUrl() => Vault?.GetServiceURL(ProjectsUIServiceName);

        public string GetServerName() => Vault?.GetHRID();

        public string GetServerGuid() => Vault?.GetVaultGUID();

        public string GetUserGuid() => User?.GetGUID();

        public string GetUserFullName() => User is { } user ? $"{user.GetFirstName()} {user.GetLastName()}".Trim() : null;

        public WorkspaceConnectionInfo[] GetWorkspaces() =>
            Workspaces().Select(w => new WorkspaceConnectionInfo(w.GetName(), w.GetSpaceSubscriptionGuid(), WorkspaceConnectionType.Cloud)).ToArray();

        public WorkspaceConnectionInfo[] GetAfsServers() =>
            (AfsManager?.GetOnPremServers()?.GetEnumerable<IEDMS_Vault>() ?? Enumerable.Empty<IEDMS_Vault>())
            .Select(v => new WorkspaceConnectionInfo(v.GetHRID(), v.GetVaultGUID(), WorkspaceConnectionType.Afs)).ToArray();

        public void LoginToWorkspace(string workspaceId) => Edms.LoginToWorkspace(workspaceId);

        public void LoginOnPremServer(string vaultGuid, string vaultHrid)
        {
            string parameters = string.Empty;
            Utils.SetParamterValue(ref parameters, "VaultGUID", vaultGuid);
            Utils.SetParamterValue(ref parameters, "VaultHRID", vaultHrid);
            SendMessage("EDMSInterface:LoginOnPremServer", parameters);
        }

        public void SignIn() => SendMessage("EDMSInterface:Signin", null);

        /// <summary>Logs out of the design server the host is connected to.</summary>
        public void SignOut() => ServerManager?.LogoutExt(false);

        public void AddNewWorkspace() => AfsManager?.AddNewWorkspace();

        public void LoginWithUI() => SendMessage("EDMSInterface:LoginWithUI", null);

        public bool GetIsExtendedProjectSearchSupported() => VaultSupports("ExtendedProjectSearchSupport");

        public bool GetIsSimpleSyncSupported() => VaultSupports("SimpleSyncSupport");

        /// <summary>Opens the portal's sign-up page; nothing without one.</summary>
        public void SignUp() => OpenUrl(IClientHelper.GetDXPPortal(GlobalVars.Client)?.GetPRT_GlobalServiceUrl(A365SignUpName));

        public void OpenMy365Uploads() => OpenUrlByCurrentUser(GetA365UploadsUrl());

        /// <summary>Opens the page as the signed-in user (the portal adds its session to the address).</summary>
        public void OpenUrlByCurrentUser(string url)
        {
            if (!string.IsNullOrEmpty(url))
                OpenUrl(LoggedIn ? Portal.CombineUrlWithSessionHandle(url) : url);
        }

        public WorkspaceConnectionInfo GetConnectedWorkspaceInfo() =>
            Vault is { } vault ? GetWorkspaces().Concat(GetAfsServers()).FirstOrDefault(w => IsConnectedTo(w.Id) || string.Equals(w.Id, vault.GetVaultGUID(), StringComparison.OrdinalIgnoreCase)) : null;

        public bool HasWorkspace() => Workspaces().Any();

        /// <summary>Whether the vault of that GUID is one of the user's workspaces (a cloud one, not a server).</summary>
        public bool GetIsWorkspace(string vaultGuid) => Workspaces().Any(w => string.Equals(w.GetVaultGUID(), vaultGuid, StringComparison.OrdinalIgnoreCase));

        public void Dispose()
        {
        }

        private IEnumerable<IEDMS_UserWorkspaceInfo> Workspaces() =>
            AfsManager is { } afs && afs.GetIsWorkspacesLoaded() ? afs.GetWorkspaces()?.GetEnumerable<IEDMS_UserWorkspaceInfo>() ?? Enumerable.Empty<IEDMS_UserWorkspaceInfo>() : Enumerable.Empty<IEDMS_UserWorkspaceInfo>();

        private bool IsConnectedTo(string vaultGuid) => Vault is { } vault && string.Equals(vault.GetVaultGUID(), vaultGuid, StringComparison.OrdinalIgnoreCase);

        private static void OpenUrl(string url)
        {
            if (!string.IsNullOrEmpty(url))
                Melnotro.Dxp.Classes.Utils.ProcessHelper.SafeStartProcess(url);
        }

        private static void SendMessage(string message, string parameters)
        {
            if (GlobalVars.Client is RT_ClientServerInterface.IProcessLauncher launcher)
                launcher.SendMessage(message, ref parameters, IClientHelper.GetCurrentView(GlobalVars.Client));
        }
    }
}
