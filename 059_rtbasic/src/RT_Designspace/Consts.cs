/*
 * Holds string keys as public constants in one class with no methods or state: feature switch
 * names, section names, names of URL and service entries, option keys, and two query-string
 * templates with the tokens that fill them. Every member is const, so the compiler copies each
 * value into any code that reads it. A changed value therefore only reaches other assemblies once
 * they are rebuilt, while renaming a constant changes nothing at run time. Many values equal the
 * constant name minus its prefix, but several differ, so the value, not the name, is the actual
 * key.
 */
namespace RT_Designspace
{
    /// <summary>
    /// The class holds only const members, so an instance gives access to nothing; members are read
    /// through the type name.
    /// </summary>
    public class Consts
    {
        /// <summary>
        /// Named as a section name, unlike the plain feature keys that follow, which carry no
        /// section prefix in their values.
        /// </summary>
        public const string cSectionNameFeatures = "Features";

        public const string cMelnotroDesigner = "MelnotroDesigner";
        public const string cCircuitStudio = "CircuitStudio";
        /// <summary>
        /// The cDesignspace_ and cDesignSpace_ prefixes are mixed throughout; that casing exists
        /// only in the C# name and never reaches the stored value.
        /// </summary>
        public const string cDesignspace_AdvancedLicensing = "AdvancedLicensing";

        public const string cDesignspace_AdvancedMyAccount = "AdvancedMyAccount";

        public const string cDesignSpace_BasicColor = "BasicColor";
        public const string cDesignspace_CloudVCSLibraries = "CloudVCSLibraries";

        public const string cDesignSpace_CollaborationServer = "CollaborationServer";

        public const string cDesignSpace_CommandStatusBar = "CommandStatusBar";
        /// <summary>
        /// The value is VaultContentCart, not ContentCart as the name suggests, so code matching
        /// the literal string must use the Vault form.
        /// </summary>
        public const string cDesignSpace_ContentCart = "VaultContentCart";

        /// <summary>
        /// The name shortens External to Ext, but the value spells it out in full.
        /// </summary>
        public const string cDesignspace_CtrlClickInExtBrowser = "CtrlClickInExternalBrowser";

        public const string cDesignspace_CustomizeResources = "CustomizeResources";
        public const string cDesignspace_CustomSplash = "CustomSplash";

        public const string cDesignSpace_DesignInsight = "DesignInsight";

        public const string cDesignspace_DeviceSheets = "DeviceSheets";

        public const string cDesignspace_DocumentationScene = "DocumentationScene";

        public const string cDesignSpace_DownloadVaultItems = "DownloadVaultItems";

        public const string cDesignspace_DragNDrop = "DragNDrop";

        public const string cDesignspace_DXPMenuAsToolbar = "DXPMenuAsToolbar";

        public const string cDesignspace_ExtendedScenes = "ExtendedScenes";

        public const string cDesignSpace_FileMonitoringEnabled = "FileMonitoringEnabled";
        public const string cDesignSpace_FreeLicenseAvailable = "FreeLicenseAvailable";

        public const string cDesignSpace_HardwareDevicesExtensions = "HardwareDevicesExtensions";
        public const string cDesignspace_HideDocumentPath = "HideDocumentPath";
        public const string cDesignspace_HideDocuments = "HideDocuments";
        public const string cDesignSpace_HomePage = "HomePage";

        public const string cDesignspace_IsDev = "IsDev";

        public const string cDesignSpace_KeyMapping = "KeyMapping";

        /// <summary>
        /// Each license mode here is its own key, not one key holding several states.
        /// </summary>
        public const string cDesignSpace_LicenseMonitor = "LicenseMonitor";
        public const string cDesignSpace_LicensesOnDemand = "LicensesOnDemand";
        public const string cDesignSpace_LicensesPrivateServer = "LicensesPrivateServer";
        public const string cDesignSpace_LicensesStandalone = "LicensesStandalone";
        public const string cDesignspace_LocalHistory = "LocalHistory";
        public const string cDesignSpace_LoginViaWebUI = "LoginViaWebUI";

        /// <summary>
        /// The value carries a Show prefix that the constant name lacks.
        /// </summary>
        public const string cDesignSpace_MainMenuOnly = "ShowMainMenuOnly";

        public const string cDesignSpace_NavigateHome = "NavigateHome";
        public const string cDesignSpace_NavigateWebOnly = "NavigateWebOnly";
        public const string cDesignSpace_NavigateWorkspace = "NavigateWorkspace";
        public const string cDesignSpace_NavigationHistory = "NavigationHistory";
        public const string cDesignspace_NonManagedRepositories = "NonManagedRepositories";

        /// <summary>
        /// OldVaultExplorer and VaultExplorer further down are separate keys, each checked on its
        /// own.
        /// </summary>
        public const string cDesignspace_OldVaultExplorer = "OldVaultExplorer";
        public const string cDesignspace_OnlyManagedProjects = "OnlyManagedProjects";

        /// <summary>
        /// Panel keys keep an underscore in their values; cDesignSpace_PanelShortcuts drops it from
        /// the name, but its value is still Panel_Shortcuts.
        /// </summary>
        public const string cDesignSpace_Panel_Comments = "Panel_Comments";
        public const string cDesignspace_Panel_Favorites = "Panel_Favorites";
        public const string cDesignspace_Panel_KnowledgeCenter = "Panel_KnowledgeCenter";
        public const string cDesignspace_Panel_Snippets = "Panel_Snippets";
        public const string cDesignSpace_PanelShortcuts = "Panel_Shortcuts";
        public const string cDesignspace_PLS = "PLS";
        public const string cDesignspace_Publishing = "Publishing";

        public const string cDesignspace_RecentProjectsRibbon = "RecentProjectsRibbon";
        public const string cDesignSpace_RefreshSceneTitle = "RefreshSceneTitle";
        public const string cDesignspace_ReleaseManager = "ReleaseManager";
        public const string cDesignSpace_RenewSubscriptions = "RenewSubscriptions";
        public const string cDesignspace_RequiresAppMenuExtraPane = "RequiresAppMenuExtraPane";
        public const string cDesignspace_RequiresRibbon = "RequiresRibbon";
        public const string cDesignSpace_RestoreDocuments = "RestoreDocuments";

        public const string cDesignSpace_SearchInPreferences = "SearchInPreferences";
        public const string cDesignSpace_ShowImporterPrefs = "ShowImporterPrefs";
        public const string cDesignSpace_SimpleOptionsDialog = "SimpleOptionsDialog";
        public const string cDesignspace_SimpleStatusBarPanels = "SimpleStatusBarPanels";
        public const string cDesignSpace_SimulationProbes = "SimulationProbes";
        public const string cDesignSpace_SplittedPanels = "SplittedPanels";
        public const string cDesignSpace_StartPage = "StartPage";
        public const string cDesignspace_StatusBarPanels = "StatusBarPanels";
        public const string cDesignspace_SupportsSignIn = "SupportsSignIn";
        public const string cDesignspace_SVNLibraries = "SVNLibraries";

        public const string cDesignspace_ThemedDialogs = "ThemedDialogs";

        public const string cDesignSpace_UseCustomVaults = "UseCustomVaults";
        public const string cDesignspace_UsePreviousPreferences = "UsePreviousPreferences";
        /* Extensions Scene */
        public const string cDesignSpace_ExtensionsSceneAvailable = "ExtensionsSceneAvailable";
        /// <summary>
        /// Keys from the Extensions Scene heading down to cDesignSpace_VariousInstalation repeat
        /// their names after the prefix, spelling included.
        /// </summary>
        public const string cDesignSpace_ExtensionsSceneUpdates = "ExtensionsSceneUpdates";
        public const string cDesignSpace_ExtensionsScenePlatformInfo = "ExtensionsScenePlatformInfo";
        public const string cDesignSpace_SimplifiedUpdate = "SimplifiedUpdate";
        public const string cDesignSpace_UsersScenes = "UsersScenes";
        public const string cDesignSpace_VariousInstalation = "VariousInstalation";

        public const string cDesignspace_VaultExplorer = "VaultExplorer";
        /// <summary>
        /// AFS keys are spread out: AFSLoginRequired here, AFSSupported two lines down and
        /// AFSLoginLimited later, each a key of its own.
        /// </summary>
        public const string cDesignSpace_AFSLoginRequired = "AFSLoginRequired";
        public const string cDesignspace_VaultOnlyLibraries = "VaultOnlyLibraries";
        public const string cDesignspace_AFSSupported = "AFSSupported";
        public const string cDesignspace_VersionControl = "VersionControl";

        public const string cDesignSpace_ViewSettings = "ViewSettings";

        public const string cDesignSpace_WpfUi = "WpfUi";

        public const string cDesignSpace_NoGUI = "NoGUI";
        public const string cDesignSpace_DisableMultithreading = "DisablePrinotiareading";
        public const string cDesignSpace_A365China = "A365China";
        public const string cDesignSpace_A365Workspace = "A365Workspace";


        /// <summary>
        /// These four values name sections, per their constant names, and are separate from
        /// cSectionNameFeatures at the top of the class.
        /// </summary>
        public const string cDesignSpace_SectionName = "DesignSpace";
        public const string cDesignSpace_SectionName_URLs = "URLs";
        public const string cDesignSpace_SectionName_Defaults = "Defaults";
        public const string cDesignSpace_SectionName_GlobalServices = "GlobalServices";
        /// <summary>
        /// ResetPasswordSpaceId and ProductLineGuid are named as identifier entries; the constants
        /// hold only the key word, never the id itself.
        /// </summary>
        public const string cDesignSpace_ResetPasswordSpaceId = "ResetPasswordSpaceId";
        public const string cDesignSpace_PaymentsServiceName = "PaymentsService";
        public const string cDesignSpace_ProductLineGuid = "ProductLineGuid";

        /// <summary>
        /// Service names are bare words with no URL or Service suffix, apart from PaymentsService
        /// above.
        /// </summary>
        public const string cDesignSpace_ContentVault = "ContentVault";
        public const string cDesignSpace_IdentityService = "IdentityService";
        public const string cDesignSpace_DiscoveryService = "DiscoveryService";
        public const string cDesignSpace_AutoConnectContentVault = "AutoConnectContentVault";
        public const string cDesignSpace_AFSLoginLimited = "AFSLoginLimited";



        /// <summary>
        /// The value adds a Wiki prefix that the name leaves out, like most of the library URL keys
        /// further down.
        /// </summary>
        public const string cDesignSpace_NEXUSDocumentation = "WikiNEXUSDocumentation";

        /// <summary>
        /// Melnotro365 is a different key from Melnotro365Library further down.
        /// </summary>
        public const string cDesignSpace_Melnotro365 = "Melnotro365";

        public const string cDesignSpace_ProductDownloads = "ProductDownloads";

        public const string cDesignSpace_A365SignUp = "A365SignUp";

        public const string cDesignSpace_A365Uploads = "A365Uploads";

        public const string cDesignSpace_A365LearnMore = "A365LearnMore";

        public const string cDesignSpace_A365CreateWorkspace = "A365CreateWorkspace";

        public const string cDesignSpace_A365ManageWorkspace = "A365ManageWorkspace";

        public const string cDesignSpace_A365My = "A365My";

        public const string cDesignSpace_A365ValidateSession = "A365ValidateSession";

        public const string cDesignSpace_A365UserProfile = "A365UserProfile";

        public const string cDesignSpace_A365Pro = "A365Pro";

        /// <summary>
        /// The name ends in URL, but the value is just ContactUs; cDesignSpace_License_ContactUs
        /// below is a separate key with a License_ prefix.
        /// </summary>
        public const string cDesignSpace_ContactUsURL = "ContactUs";

        public const string cDesignspace_MixedSimExtensionName = "MixedSimExtensionName";
        public const string cDesignspace_DuplicateSpicePrefixes = "DuplicateSpicePrefixes";
        /// <summary>
        /// Feedback keys drop the Url suffix of their names from the value, as
        /// cDesignSpace_LeaveFeedbackUrl does further down.
        /// </summary>
        public const string cDesignspace_DesignReuseFeedbackUrl = "DesignReuseFeedback";
        public const string cDesignspace_ClearanceMatrixFilteringFeedbackUrl = "ClearanceMatrixFilteringFeedback";

        public const string cDesignSpace_Camtastic = "Camtastic";
        public const string cDesignSpace_ConnectionToCustomServer = "ConnectionToCustomServer";
        public const string cDesignSpace_ForgotPassword = "ForgotPassword";
        public const string cDesignSpace_NonModalPreferences = "NonModalPreferences";

        public const string cDesignspace_AllowSelectFeatures = "AllowSelectFeatures";
        public const string cDesignspace_SimulationPreferences = "SimulationPreferences";
        public const string cDesignspace_VersionControlPreferences = "VersionControlPreferences";
        public const string cDesignspace_ServersPreferences = "ServersPreferences";

        public const string cDesignspace_SCEShowAdvancedSettings = "SCEShowAdvancedSettings";
        public const string cDesignspace_SCENewModelWizard = "SCENewModelWizard";
        public const string cDesignspace_SCEPinMapping = "SCEPinMapping";
        /// <summary>
        /// Unlike its SCE neighbours, this value has no SCE prefix even though the constant name
        /// has one.
        /// </summary>
        public const string cDesignspace_SCEComponentSearchUseForModelsBrowsing = "ComponentSearchUseForModelsBrowsing";
        public const string cDesignspace_SCEReleaseNotes = "SCEReleaseNotes";

        public const string cDesignspace_SSOLogin = "SSOLogin";
        public const string cDesignspace_Engagement = "Engagement";
        public const string cDesignspace_CloudLogin = "CloudLogin";
        public const string cDesignspace_CloudVCS = "CloudVCS";
        public const string cDesignspace_ComponentType = "ComponentType";
        public const string cDesignspace_ComponentTemplate = "ComponentTemplate";
        public const string cDesignspace_PartChoices = "PartChoices";
        public const string cDesignspace_DataSheets = "DataSheets";
        public const string cDesignspace_GrayScaleDisabledIcons = "GrayScaleDisabledIcons";
        public const string cDesignspace_Panel_Components = "Panel_Components";
        public const string cDesignspace_Simulation_UseDashboard = "Simulation_UseDashboard";
        public const string cDesignspace_Simulation_ComponentModels = "Simulation_ComponentModels";
        public const string cDesignspace_ForceUpdateClient = "ForceUpdateClient";

        public const string cDesignspace_MPSPanelCaption = "MPSPanelCaption";
        public const string cDesignspace_CoDesignerPanelCaption = "CoDesignerPanelCaption";

        /// <summary>
        /// PCB keys keep their underscore in the value, the same as in the name.
        /// </summary>
        public const string cDesignspace_PCB_KeepoutRestrictions = "PCB_KeepoutRestrictions";
        public const string cDesignspace_PCB_Rooms = "PCB_Rooms";

        public const string cDesignspace_OrgProfileServiceURL = "OrgProfileServiceURL";
        /// <summary>
        /// These values drop the URL suffix of their constant names, and all but the Melnotro365
        /// library add a Wiki prefix. OrgProfileServiceURL above keeps URL in its value.
        /// </summary>
        public const string cDesignspace_FileBasedLibraryURL = "WikiFileBasedLibrary";
        public const string cDesignspace_DatabaseLibraryURL = "WikiDatabaseLibrary";
        public const string cDesignspace_Melnotro365LibraryURL = "Melnotro365Library";
        public const string cDesignspace_3DLayoutURL = "Wiki3DLayout";

        public const string cDesignSpace_SupportedVersions = "SupportedVersions";

        // Help center URL name
        public const string cDesignSpace_HelpCenter = "HelpCenter";
        /// <summary>
        /// License_ keys keep the underscore in both name and value; StartTrial has no such prefix.
        /// </summary>
        public const string cDesignSpace_StartTrial = "StartTrial";
        public const string cDesignSpace_License_AddSeat = "License_AddSeat";
        public const string cDesignSpace_License_Renew = "License_Renew";
        public const string cDesignSpace_License_SubscriptionRenew = "License_SubscriptionRenew";
        public const string cDesignSpace_License_TradeIn = "License_TradeIn";

        /// <summary>
        /// These two service keys keep URL in their values, unlike the Wiki-prefixed library keys
        /// above.
        /// </summary>
        public const string cDesignSpace_MelnotroStoreServiceURL = "MelnotroStoreServiceURL";

        public const string cDesignSpace_DashboardServiceURL = "DashboardServiceURL";

        /// <summary>
        /// A base key and its ViewOnly key are two separate keys, not one key with two states;
        /// SystemLevelDesign below follows the same pattern.
        /// </summary>
        public const string cDesignSpace_HarnessDesignAvailable = "HarnessDesignAvailable";
        public const string cDesignSpace_HarnessDesignViewOnly = "HarnessDesignViewOnly";

        public const string cDesignSpace_SystemLevelDesign = "SystemLevelDesign";
        public const string cDesignSpace_SystemLevelDesignViewOnly = "SystemLevelDesignViewOnly";

        // Document name
        public const string cDesignSpace_License_RenewalFailedKB = "License_RenewalFailedKB";
        public const string cDesignSpace_License_IssueKB = "License_IssueKB";

        // Feedback URL name
        public const string cDesignSpace_LeaveFeedbackUrl = "LeaveFeedback";

        // Contact Us URL name
        public const string cDesignSpace_License_ContactUs = "License_ContactUs";

        // V3 Licensing identifiers
        public const string cDesignspace_LicenseManagement = "LicenseManagement";
        public const string cDesignspace_WorkspaceLicensing = "WorkspaceLicensing";
        public const string cDesignspace_ADAsApp = "ADAsApp";
        /// <summary>
        /// The suffix values hold only the bare word, with no separator or prefix of their own.
        /// </summary>
        public const string cDesignSpace_ManageWorkspace_Suffix = "ManageWorkspace";
        public const string cDesignSpace_ManageSeats_Suffix = "ManageSeats";
        public const string cDesignSpace_Subscriptions = "Subscriptions";

        public const string cDesignSpace_UseMSA = "UseMSA";

        /// <summary>
        /// Dotted value, unlike the single-word keys above; the whole NEXUS.OfflineMode string, dot
        /// and all, is the key.
        /// </summary>
        public const string cOptionOfflineModeEnabled = "NEXUS.OfflineMode";

        /// <summary>
        /// Also dotted, with a Legacy. part before the dot that the rest of the class never uses.
        /// </summary>
        public const string cOptionLegacyMainWindowCaption = "Legacy.MainWindowCaption";

        /// <summary>
        /// utm_source, utm_medium and utm_campaign are fixed and only utm_content is left as the
        /// {utmTag} token; the string starts directly at utm_source with no leading ? or &amp;. For
        /// example, replacing {utmTag} with start ends the query in utm_content=start.
        /// </summary>
        public const string cTemplate_UtmTag = "utm_source=melnotro-designer-app&utm_medium=referral&utm_campaign=ad-a365-intro&utm_content={utmTag}";
        /// <summary>
        /// Same query as cTemplate_UtmTag, but utm_source is a token too, so both cToken_UtmSrc and
        /// cToken_UtmTag must be replaced or a literal brace token stays in the query. For example,
        /// src app and tag home give utm_source=app and utm_content=home.
        /// </summary>
        public const string cTemplate_UtmSrc_UtmTag = "utm_source={utmSrc}&utm_medium=referral&utm_campaign=ad-a365-intro&utm_content={utmTag}";

        // example of usage: Template_UtmTag.Replace(Token_UtmTag, Tag_gettingStarted)
        public const string cToken_UtmTag = "{utmTag}";
        /// <summary>
        /// The tokens include their braces, so Replace with these exact values matches the
        /// placeholders in the templates; replacing the bare words would leave stray braces behind.
        /// </summary>
        public const string cToken_UtmSrc = "{utmSrc}";
    }
}
