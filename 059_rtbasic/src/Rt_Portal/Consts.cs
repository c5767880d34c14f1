/*
 * Holds the portal configuration keys and values: default endpoints, cache folder name, service,
 * parameter and dialog names, app IDs and the setting keys under which service URLs are stored.
 * Most values are key strings looked up elsewhere rather than data.
 */
namespace Rt_Portal
{
    public class Consts
    {
        /// <summary>
        /// A const, so its value is inlined into callers at compile time. Changing it requires
        /// rebuilding every assembly that reads it.
        /// </summary>
        public const bool cUseLocalHost = false;

        /// <summary>
        /// The two default endpoints differ only in host and share the same query string.
        /// </summary>
        public const string cDefaultPortalAddress_Local = "https://localhost/?cls=soap";

        public const string cDefaultPortalAddress_Remote = "https://portal1.example/?cls=soap";

        /// <summary>
        /// Ends with a backslash, so it can be appended straight onto a parent folder path.
        /// </summary>
        public const string cPortalCacheFolder = "Melnotro Portal Cache\\";

        public const string cPortalAPI_GUID = "ID";

        public const string cAppRegistryUrl = "AppRegistryUrl";

        public const string cServiceName_BuyOnlineNow = "BuyOnlineNow";

        /// <summary>
        /// A license-kind GUID written without braces, unlike the lab feature GUIDs.
        /// </summary>
        public const string cLicenseKindGUID_OnDemandPersonal = "5C5689B4-BA30-15E4-0243-2A46299F1918";

        public const string cClient_IDS_UserSSOLoginRequired = "Client.IDS.UserSSOLoginRequired";

        /// <summary>
        /// Parameter name keys for login and browser startup values passed between components.
        /// </summary>
        public const string cParamName_UserName = "UserName";

        public const string cParamName_Password = "Password";

        public const string cParamName_SessionId = "SessionId";

        public const string cParamName_SecureSessionId = "SecureSessionId";

        public const string cParamName_ForceSSOMethod = "ForceSSOMethod";

        public const string cParamName_ForceSSOReason = "ForceSSOReason";

        public const string cParamName_RepeatLogin = "RepeatLogin";

        public const string cParamName_BrowserLocation = "BrowserLocation";

        public const string cParamName_BrowserStartupParameters = "BrowserStartupParameters";

        public const string cServiceNameA365SharedDesigns = "A365SharedDesigns";

        public const string cServiceNameA365ValidateSession = "A365ValidateSession";

        /// <summary>
        /// Two regional portal host names, without scheme or path.
        /// </summary>
        public const string cChinesePortalServerAddress1 = "portal-cn.example";

        public const string cChinesePortalServerAddress2 = "portal365-cn.example";

        /// <summary>
        /// Names used to pick one of the three custom login dialogs.
        /// </summary>
        public const string cCustomDialogNameUnifiedLoginDialog = "UnifiedLoginDialog";

        public const string cCustomDialogNamePortalLoginDialog = "PortalLoginDialog";

        public const string cCustomDialogNameChinesePortalLoginDialog = "ChinesePortalLoginDialog";

        public const string cUnifiedLoginAppIDSystemMelnotroDesigner = "<APP_ID_SYSTEM_DESIGNER>";

        public const string cUnifiedLoginAppIDSystemSynchronizer = "<APP_ID_SYSTEM_SYNCHRONIZER>";

        public const string cUnifiedLoginAppIDPlatformAPIReferenceDesign = "<APP_ID_PLATFORM_API_REFERENCE_DESIGN>";

        /// <summary>
        /// Setting keys whose stored values are service URLs. They are not URLs themselves.
        /// </summary>
        public const string cServiceURLSettingActionWaitService = "ActionWaitServiceURL";

        public const string cServiceURLSettingAuthService = "AuthServiceURL";

        public const string cServiceURLSettingItarService = "ItarServiceURL";

        public const string cServiceURLSettingLogoutServiceURL = "LogoutServiceURL";

        public const string cServiceURLSettingPlatformAPIService = "PlatformAPIServiceURL";
    }
}
