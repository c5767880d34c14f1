/*
 * Decides whether local changes can be compared for the focused project and for schematic, PCB or
 * BOM files. A file's kind is found by matching its extension against the default extension the
 * client reports for that document kind. Availability needs a vault capability plus a per-user
 * server license feature, and each per-kind check also needs its own license. Every call reads the
 * global workspace and server state again, so results follow whichever project has focus at the
 * time.
 */
using System;
using System.IO;
using DXP;
using RT_VcsInterfaces;

namespace Melnotro.Vcs.Git.UI.Common
{
    /// <summary>
    /// Contains helper methods that are used to indicate whether the "Compare Local Changes" feature is ON or OFF.
    /// </summary>
    internal partial class CompareHelper
    {
        // DataProvider const.
        private const string DocKindSch = "SCH";
        private const string DocKindPcb = "PCB";
        private const string DocKindBom = "BOM";

        // Feature Support Check const.
        private const string FeatureSupportLocalChangesCompareSupport = "LocalChangesCompareSupport";

        // DXPServerLicense const.
        private const string MelnotroAFSCompareLocalChanges = "Melnotro_AFS_CompareLocalChanges";
        /// <summary>
        /// Each per-kind license is queried only after the general local-changes gate has passed,
        /// because &amp;&amp; stops at the first false.
        /// </summary>
        private const string MelnotroAFSCompareSCH = "Melnotro_AFS_CompareSCH";
        private const string MelnotroAFSComparePCB = "Melnotro_AFS_ComparePCB";
        private const string MelnotroAFSCompareLocalChangesBOM = "Melnotro_AFS_CompareLocalChanges_BOM";

        //--------------------------------DataProvider Section-------------------------------

        public static string SchDocExtension => GlobalVars.Client?.GetDefaultExtensionForDocumentKind(DocKindSch);

        public static string PcbDocExtension => GlobalVars.Client?.GetDefaultExtensionForDocumentKind(DocKindPcb);

        public static string BomDocExtension => GlobalVars.Client?.GetDefaultExtensionForDocumentKind(DocKindBom);

        public static bool IsSch(string filePath)
        {
            return IsExtensionEndsWith(filePath, SchDocExtension);
        }

        public static bool IsPcb(string filePath)
        {
            return IsExtensionEndsWith(filePath, PcbDocExtension);
        }

        public static bool IsBom(string filePath)
        {
            return IsExtensionEndsWith(filePath, BomDocExtension);
        }

        /// <summary>
        /// Path.GetExtension keeps the leading dot, so this uses EndsWith rather than equality. For
        /// "board.Abc" it yields ".Abc", which matches a reported extension of "abc" or ".ABC"
        /// because case is ignored.
        /// </summary>
        private static bool IsExtensionEndsWith(string filePath, string ext)
        {
            return !string.IsNullOrEmpty(filePath) && Path.GetExtension(filePath).EndsWith(ext, StringComparison.OrdinalIgnoreCase);
        }

        //--------------------------------FeatureSupportCheck Section-------------------------------

        public static bool IsSchCompareLocalChangesSupported()
        {
            return IsCompareLocalChangesSupported() && IsServerLicenseFeatureAllowed(MelnotroAFSCompareSCH);
        }

        public static bool IsPcbCompareLocalChangesSupported()
        {
            return IsCompareLocalChangesSupported() && IsServerLicenseFeatureAllowed(MelnotroAFSComparePCB);
        }

        public static bool IsBomCompareLocalChangesSupported()
        {
            return IsCompareLocalChangesSupported() && IsServerLicenseFeatureAllowed(MelnotroAFSCompareLocalChangesBOM);
        }

        //--------------------------------DXPServerLicense Section-------------------------------

        public static bool IsCompareLocalChangesEnabled()
        {
            // The four conditions run left to right and stop at the first false, so the server
            // queries are made only for internal repositories.
            return IsInternalRepository() && IsCompareLocalChangesSupported() && !IsSharedWithMe() && string.Equals(GetProjectKindString(), "PCBPROJECT", StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsInternalRepository()
        {
            var vcsProject = GlobalVars.DXPWorkSpace?.DM_FocusedProject()?.DM_GetVCSProject() as IVcsProject;

            // A missing workspace, focused project, vault or VCS project returns false here. A VCS
            // project that is not an IVcsProject also counts as missing, because the as-cast gives
            // null.
            if (vcsProject?.DesignVault() == null)
            {
                return false;
            }
            return vcsProject.DesignVault()?.GetRepositoryType() == TRepositoryType.FtInternalRepository;
        }

        private static bool IsSharedWithMe()
        {
            return GlobalVars.DXPWorkSpace?.DM_FocusedProject()?.DM_IsSharedWithMe() == true;
        }

        private static bool IsCompareLocalChangesSupported()
        {
            // The vault must advertise the capability and the user's license must allow the
            // general feature.
            return IsVaultFeatureSupported(FeatureSupportLocalChangesCompareSupport) && IsServerLicenseFeatureAllowed(MelnotroAFSCompareLocalChanges);
        }

        private static bool IsServerLicenseFeatureAllowed(string featureName)
        {
            // Comparing with true turns any null in the server, vault or user chain into false, so
            // an unreachable vault reads as not allowed.
            return EDP.Utils.GetDXPServerManager()?.GetEnterpriseVault()?.GetUserDetails()?.IsSuffixedFeatureAllowed(featureName) == true;
        }

        private static bool IsVaultFeatureSupported(string featureName)
        {
            return EDP.Utils.GetDXPServerManager()?.GetEnterpriseVault()?.IsFeatureSupported(featureName) == true;
        }

        /// <summary>
        /// The document kind of the focused project (PCBPROJECT for a PCB project); null when no
        /// project has focus.
        /// </summary>
        private static string GetProjectKindString()
        {
            var projectPath = GlobalVars.DXPWorkSpace?.DM_FocusedProject()?.DM_ProjectFullPath();
            // This also returns null when there is no client, and a null kind fails the
            // case-insensitive comparison in IsCompareLocalChangesEnabled.
            return projectPath == null ? null : GlobalVars.Client?.GetDocumentKindFromDocumentPath(projectPath);
        }
    }
}
