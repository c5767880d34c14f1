using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The client's connection to the enterprise server: its vault, connectivity, comments, discovery, share, settings and configuration services, the saved server settings, login and logout (EDMSInterface.dll export API_GetEDMS_DXPServerManager).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_DXPServerManager
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsConnected();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSessionID();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_Vault GetEnterpriseVault();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_DXPServerUserInfo GetUserInfo();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_ConnectivityMonitor GetConnectivityMonitor();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_CommentsService GetCommentsService();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_CommentsService GetOrCreateCustomCommentsService([In, MarshalAs(UnmanagedType.BStr)] string argServiceUrl, [In, MarshalAs(UnmanagedType.BStr)] string argServiceName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_DiscoveryServiceManager GetDiscoveryService();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_ServersSettings GetServersSettings();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNtlmUserName();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ValidateNtlmServerAddress([In, MarshalAs(UnmanagedType.BStr)] string argServerAddress, [MarshalAs(UnmanagedType.BStr)] out string argErrorMessage);
        void LoginToServerBySessionIDAsync([In, MarshalAs(UnmanagedType.BStr)] string argServerUrl, [In, MarshalAs(UnmanagedType.BStr)] string argAccessToken, [In, MarshalAs(UnmanagedType.BStr)] string argIdentityToken, [In, MarshalAs(UnmanagedType.BStr)] string argRefreshToken, [MarshalAs(UnmanagedType.I1)] bool argSaveData, [MarshalAs(UnmanagedType.I1)] bool argAutoLogin, [In, MarshalAs(UnmanagedType.Interface)] IEDMS_LoginToServerProgressHandler argProgressHandler, [In, MarshalAs(UnmanagedType.Interface)] IEDMS_ConfigurationSelectorPlaceHolder argView);
        void LoginToServerByUserNameAsync([In, MarshalAs(UnmanagedType.BStr)] string argServerUrl, [In, MarshalAs(UnmanagedType.BStr)] string argUserName, [In, MarshalAs(UnmanagedType.BStr)] string argPassword, [MarshalAs(UnmanagedType.I1)] bool argSaveData, [MarshalAs(UnmanagedType.I1)] bool argAutoLogin, [MarshalAs(UnmanagedType.I1)] bool argNtlm, [In, MarshalAs(UnmanagedType.Interface)] IEDMS_LoginToServerProgressHandler argProgressHandler, [In, MarshalAs(UnmanagedType.Interface)] IEDMS_ConfigurationSelectorPlaceHolder argView);
        void LogoutExt([MarshalAs(UnmanagedType.I1)] bool argOption);
        [return: MarshalAs(UnmanagedType.I1)]
        bool LoginWithSavedOptions([MarshalAs(UnmanagedType.I1)] bool argOption);
        [return: MarshalAs(UnmanagedType.I1)]
        bool LoginWithWorkspace([In, MarshalAs(UnmanagedType.BStr)] string argWorkspaceGUID);
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_ShareManager GetShareManager();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_SettingsService GetSettingsService();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDMS_ConfigurationManager GetConfigManager();
        /// <summary>Renews the current session; false when it cannot be renewed.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool RefreshSession();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_RequirementsManager GetRequirementsManager();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_VCSManager GetVCSManager();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_NotificationService GetNotificationService();
        void RegisterTextMessageHandler([In, MarshalAs(UnmanagedType.Interface)] IEDMS_TextMessageHandler argHandler);
        void UnRegisterTextMessageHandler([In, MarshalAs(UnmanagedType.Interface)] IEDMS_TextMessageHandler argHandler);
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_ManagedProjectsService GetProjectsService();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_ManagedProjectParameter CreateManagedProjectParameter();
        /// <summary>A setting of the server (e.g. "Projects.VaultFolderDefaultPath") as last read from it.</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCachedSetting([In, MarshalAs(UnmanagedType.BStr)] string argName);
        /// <summary>Shows the host's sign-in dialog for the server at the address (empty: the last one used).</summary>
        // False when the user did not sign in.
        [return: MarshalAs(UnmanagedType.I1)]
        bool LoginWithUI([In, MarshalAs(UnmanagedType.BStr)] string argServerUrl);
        /// <summary>The manager of who uses which document (conflict prevention checks).</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_InUseManager GetInUseManager();
        /// <summary>Renews the session that a call failed in (the failure's exception type and message); false when it is not renewed.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryRenewSessionOnError([In, MarshalAs(UnmanagedType.BStr)] string argErrorType, [In, MarshalAs(UnmanagedType.BStr)] string argErrorMessage, [In, MarshalAs(UnmanagedType.BStr)] string argSessionId, [MarshalAs(UnmanagedType.BStr)] out string argNewSessionId);
        /// <summary>Whether the sign-in to the cloud is by JWT (the platform API takes the session as its token).</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsCloudLoginByJWTEnabled();
        /// <summary>The server's managed dictionaries (null when the server has none).</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_DictionariesManagerWrapper GetDictionariesManagerWrapper();

        // Services of a shared project, reached at the address and with the session the share hands out.
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_ManagedProjectsService CreateCustomProjectsService([In, MarshalAs(UnmanagedType.BStr)] string argServiceUrl, [In, MarshalAs(UnmanagedType.BStr)] string argSessionID);
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_NotificationService CreateCustomSharedNotificationService([In, MarshalAs(UnmanagedType.BStr)] string argServiceUrl, [In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.BStr)] string argProjectGUID);
        [return: MarshalAs(UnmanagedType.Interface)]
        IVCSRepository GetCustomSharedVCSRepository([In, MarshalAs(UnmanagedType.BStr)] string argServiceUrl, [In, MarshalAs(UnmanagedType.BStr)] string argSessionID, [In, MarshalAs(UnmanagedType.BStr)] string argRepositoryGUID);
        void DeleteCustomSharedNotificationService([In, Out, MarshalAs(UnmanagedType.Interface)] ref IEDMS_NotificationService argService);
    }
}
