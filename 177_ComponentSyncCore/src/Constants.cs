/*
 * Holds shared constants: task scheduler folder names, Windows event log settings, server feature
 * strings, sync file extensions and the prefix that marks a session token passed in place of a
 * password.
 */
namespace ComponentSync.Core
{
    public class Constants
    {
        // task scheduler
        public const string MelnotroTasksFolderName = "Melnotro";
        /// <summary>
        /// Subfolders under the Melnotro task folder; each sync kind keeps its scheduled tasks apart.
        /// </summary>
        public const string ComponentSyncTasksFolderName = "ComponentSync";
        /// <summary>
        /// SyncScheduleService puts the subfolder it is given under MelnotroTasksFolderName. It
        /// matches the top-level name exactly and the subfolder name without regard to case.
        /// </summary>
        public const string PartSyncTasksFolderName = "PartSync";

        // types in csv table schema file
        public const string TextParameterType = "Text";

        // windows logs components
        public const string WindowsLogName = "Application";
        public const string WindowsLogAppName = "Melnotro ComponentSync";
        public const int SynchronizationErrorId = 1000;
        public const short WindowsLogCategory = 0;

        // server features
        public const string ComponentSyncServerFeature = "DBLibSyncSupport";

        /// <summary>
        /// Each "Supported" value is the feature name followed by "=True", so this one reads
        /// DBLibSyncSupport=True.
        /// </summary>
        public const string ComponentSyncServerFeatureSupported = ComponentSyncServerFeature + "=True";
        public const string PLMCSVImportPartChoiceServerFeatureSupported = "PLMCSVImportPartChoiceSupport" + "=True";
        public const string PLMCSVKeepLifecycleStateServerFeatureSupported = "PLMCSVKeepLifecycleStateSupport" + "=True";

        public const string ComponentSyncServerFeatureAllowance = "Melnotro_AFS_PLM_Integration_Library";
        public const string ComponentSyncServerFeatureAllowance2 = "Melnotro_AFS_CompSync_Client";

        public const string PartSyncServerFeature = "SupplyChainCustomSources";
        public const string PartSyncServerFeatureSupported = PartSyncServerFeature + "=True";

        public const string PartSyncServerFeatureAllowance = "Melnotro_AFS_Custom_Part_Providers";

        // file extensions
        public const string ComponentSyncFileExtension = ".CmpSync";
        public const string PartSyncFileExtension = ".PrtSync";

        public const string PartSyncAnalyticsScope = "CustomParts";

        /// <summary>
        /// PasswordUtility.IsGlobalSessionId checks for this prefix.
        /// Utility.GetCredentialsForLoginToServer puts it in front of an exchanged access token and
        /// returns the result as the password, with an empty user name.
        /// </summary>
        public const string GlobalSessionPrefix = "*IDSGS*";
    }
}
