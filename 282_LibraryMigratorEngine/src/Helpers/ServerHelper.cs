/*
 * Gives the migration its access to vaults, server modules and part-choice services.
 * ReloadVaultSettings reads an INI file next to the executing assembly into static fields, and
 * those fields decide which branch many members take: enterprise vault or a preferred vault GUID,
 * which PCL control mode applies, and which catalog and part-choices URLs are used. Until
 * ReloadVaultSettings runs, every preference is empty and the enterprise branch is taken. The
 * HandleVaultResult family turns failed vault results into exceptions, and the folder methods find
 * or create backslash-separated folder paths one segment at a time.
 */
using Melnotro.Edp.Classes.DataHelpers;
using Melnotro.Services.PartCatalog.Contracts.LegacyCompatible;
using DXP;
using IniParser;
using LibraryMigrator.Contracts;
using LibraryMigrator.Engine.PartChoices;
using PartCatalog.Contracts;
using Rt_ComponentLibrary;
using Rt_EDesignData;
using Rt_EDMS;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Utils = LibraryMigrator.Contracts.Utils;

namespace LibraryMigrator.Engine.Helpers
{
    public static class ServerHelper
    {
        private const string PCLControlModeFull = "Full";
        private const string SettingsFileName = "LibraryImporterSettings.ini";
        private const string SettingsSectionMain = "Main";
        private const string SettingsKeyPreferredVaultGUID = "PreferredVaultGUID";
        private const string SettingsKeyPreferredPCLControlMode = "PreferredPCLControlMode";
        private const string SettingsKeyPreferredPartCatalogURL = "PreferredPartCatalogURL";
        private const string SettingsKeyPreferredPartChoicesURL = "PreferredPartChoicesURL";

        public const int PermissionRead = 1;
        public const int PermissionUpdate = 2;
        public const int PermissionCreate = 4;
        public const int PermissionDelete = 8;
        public const int PermissionReadWrite = PermissionRead | PermissionUpdate | PermissionCreate | PermissionDelete; // = 1 | 2 | 4 | 8 = 15

        public const int FolderAttributeNone = 0;
        public const int FolderAttributeInvisible = 1;

        /// <summary>
        /// These fields are set only by ReloadVaultSettings. An empty preferredVaultGUID selects
        /// the enterprise vault branch throughout this class.
        /// </summary>
        private static string preferredVaultGUID = string.Empty;
        private static string preferredPCLControlMode = string.Empty;
        private static string preferredPartCatalogURL = string.Empty;
        private static string preferredPartChoicesURL = string.Empty;

        /// <summary>
        /// On failure this throws an exception whose text is the description, or a generic vault
        /// message when the description is blank, followed by the result message. On success it
        /// returns silently.
        /// </summary>
        public static void HandleVaultResult(bool success, string message, string description)
        {
            if (!success)
            {
                throw new Exception(
                    (string.IsNullOrWhiteSpace(description) ? "A problem has occurred talking to your release vault:" : description) +
                    " " +
                    message);
            }
        }

        public static void HandleVaultResult(IEDM_Result result, string description)
        {
            // A null result throws here through the failure path, so the dereference below is
            // reached only for non-null results.
            if (result == null)
            {
                HandleVaultResult(false, "No response received.", description);
            }

            HandleVaultResult(result.GetSuccess(), result.GetMessage(), description);
        }

        public static void HandleVaultResult(IEDM_AsyncResult result, string description)
        {
            if (result == null)
            {
                HandleVaultResult(false, "No response received.", description);
            }

            // The same null handling applies as above; the wrapped output is then checked by the
            // IEDM_Result overload.
            HandleVaultResult(result.GetOutput(), description);
        }

        public static void HandleFirstEditResult(IEDM_AsyncBasicResult result, string description)
        {
            // The inner result is checked first and reports its first error message. On success,
            // control falls through to the outer async result check, so both must succeed. A null
            // result reaches that check as null and throws "No response received."
            if (result != null && result.GetResult() != null)
            {
                HandleVaultResult(result.GetResult().GetSuccess(), result.GetResult().GetFirstErrorMessage(), description);
            }

            HandleVaultResult(result as IEDM_AsyncResult, description);
        }

        public static void HandleFirstEditResult(IEDM_AsyncSimpleResult result, string description)
        {
            // This follows the same order as the basic overload, but an inner failure reports
            // GetMessage instead of the first error message.
            if (result != null && result.GetResult() != null)
            {
                HandleVaultResult(result.GetResult().GetSuccess(), result.GetResult().GetMessage(), description);
            }

            HandleVaultResult(result as IEDM_AsyncResult, description);
        }

        /// <summary>
        /// All four preferences are cleared before reading. A missing file, a missing Main section
        /// or a missing key therefore leaves that value empty rather than keeping an earlier one.
        /// </summary>
        public static void ReloadVaultSettings()
        {
            preferredVaultGUID = string.Empty;
            preferredPCLControlMode = string.Empty;
            preferredPartCatalogURL = string.Empty;
            preferredPartChoicesURL = string.Empty;

            var settingsFilePath = GetSettingsFilePath();
            if (File.Exists(settingsFilePath) == false)
            {
                return;
            }

            var iniParser = new FileIniDataParser();
            var iniData = iniParser.ReadFile(settingsFilePath);

            if (iniData.Sections.ContainsSection(SettingsSectionMain))
            {
                var section = iniData.Sections[SettingsSectionMain];
                var dataItem = section.GetKeyData(SettingsKeyPreferredVaultGUID);
                if (dataItem != null)
                {
                    preferredVaultGUID = dataItem.Value;
                }

                dataItem = section.GetKeyData(SettingsKeyPreferredPCLControlMode);
                if (dataItem != null)
                {
                    preferredPCLControlMode = dataItem.Value;
                }

                dataItem = section.GetKeyData(SettingsKeyPreferredPartCatalogURL);
                if (dataItem != null)
                {
                    preferredPartCatalogURL = dataItem.Value;
                }

                dataItem = section.GetKeyData(SettingsKeyPreferredPartChoicesURL);
                if (dataItem != null)
                {
                    preferredPartChoicesURL = dataItem.Value;
                }
            }
        }

        /// <summary>
        /// Returns true when no preferred vault GUID is set. A GUID in the settings switches vault
        /// lookup, PCL checks, the settings service and licensing to the preferred-vault branches.
        /// </summary>
        public static bool IsEnterpriseVault()
        {
            return string.IsNullOrEmpty(preferredVaultGUID);
        }

        public static bool IsPCLControlSupported()
        {
            // With a preferred vault, any non-empty PCL mode counts as supported. Full control is
            // enabled only when the mode matches "Full" under Utils.IsSameText.
            if (IsEnterpriseVault() == false)
            {
                return !string.IsNullOrEmpty(preferredPCLControlMode);
            }

            return EDP.Utils.IsPCLControlSupported();
        }

        public static bool IsFullPCLControlEnabled()
        {
            if (IsEnterpriseVault() == false)
            {
                return Utils.IsSameText(preferredPCLControlMode, PCLControlModeFull);
            }

            return EDP.Utils.IsFullPCLControlEnabled();
        }

        /// <summary>
        /// Walks the path from the root, looking up each segment under the previous folder, and
        /// stops at the first missing one. For Lib\A\B where only Lib\A exists, it returns folder A
        /// with folderPath Lib\A. If Lib itself is missing, it returns null and an empty
        /// folderPath.
        /// </summary>
        public static IULB_Folder GetLastExistsFolder(IEDMS_Vault vault, string fullPath, out string folderPath)
        {
            folderPath = string.Empty;
            if (vault == null || string.IsNullOrEmpty(fullPath))
            {
                return null;
            }

            IULB_Folder targetFolder = null;
            var realPath = string.Empty;
            var hridArray = fullPath.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var item in hridArray)
            {
                var parentFolderGuid = targetFolder == null ? string.Empty : targetFolder.GetGUID();
                var subFolder = vault.FolderByHRID(item, parentFolderGuid);
                if (subFolder == null)
                {
                    break;
                }

                realPath = Path.Combine(realPath, item);
                targetFolder = subFolder;
            }

            folderPath = realPath;
            return targetFolder;
        }

        /// <summary>
        /// Lists the children of the parent, or of the root when parentFolder is null, and returns
        /// a match by HRID with Created false. Otherwise it creates the folder and reports Created
        /// true, even when creation fails and Folder is null.
        /// </summary>
        public static async Task<(IULB_Folder Folder, bool Created)> GetOrCreateFolder(IEDMS_Vault vault, IULB_Folder parentFolder, string folderHrid, string folderTypeGuid, int folderAttributes)
        {
            var folder = await vault.FoldersByGUIDAsync(parentFolder == null ? string.Empty : parentFolder.GetGUID());

            if (folder.GetSuccess())
            {
                var foundSubFolder = folder.GetFolders().FirstOrDefault(i =>
                    Utils.IsSameText(i.GetHRID(), folderHrid));

                if (foundSubFolder != null)
                {
                    return (foundSubFolder, false);
                }
            }

            var hierarchyACLResult = await vault.GetHierarchysACLEntriesAsync();
            // The new folder takes the first hierarchy ACL entry. First throws
            // InvalidOperationException when the vault returns no entries.
            var hierarchyFolder = hierarchyACLResult.GetACLEntries().First();
            var restrictionLookAheadMode = vault.GetRestrictedHRIDLookaheadMode();
            var createFolderResults = vault.CreateFolders(folderTypeGuid, hierarchyFolder, new[] { folderHrid }, restrictionLookAheadMode, folderAttributes, parentFolder);
            var createdFolder = createFolderResults.GetSuccess() ?
                createFolderResults.GetDatum(0).GetFolder() :
                null;
            return (createdFolder, true);
        }
        /// <summary>
        /// Creates or finds each path segment in turn, using every returned folder as the next
        /// parent; after a segment that fails, the rest are not made and null is returned. Created
        /// is true when any segment had to be created.
        /// </summary>
        public static async Task<(IULB_Folder Folder, bool Created)> CreateFolder(IEDMS_Vault vault, string fullPath, string folderType, int folderAttributes)
        {
            // A null or empty path returns (null, false) without any vault call. A path made only
            // of separators splits to no segments and also gives (null, false).
            if (string.IsNullOrEmpty(fullPath) || vault == null)
            {
                return (null, false);
            }

            var hridArray = fullPath.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
            bool subFolderCreated = false;
            bool segmentFailed = false;
            // The seed is a null folder, so the first segment is looked up or created under the
            // vault root. The flags above are captured and updated as each step runs in order.
            var folder = await hridArray.AggregateAsync(default(IULB_Folder), async (current, folderHrid) =>
            {
                if (segmentFailed)
                {
                    return null;
                }

                var result = await GetOrCreateFolder(vault, current, folderHrid, folderType, folderAttributes);
                var folder = result.Folder;
                var created = result.Created;
                subFolderCreated |= created;
                segmentFailed = folder == null;
                return folder;
            });

            return (folder, subFolderCreated);
        }

        private static async Task<IULB_Folder> FindSystemFolderByHrid(IEDMS_Vault vault, string folderHrid, string parentFolderGuid)
        {
            var folderResult = await vault.FoldersByGUIDAsync(parentFolderGuid);
            if (folderResult.GetSuccess())
            {
                var specialSubFolder = folderResult.GetFolders().FirstOrDefault(i =>
                    Utils.IsSameText(i.GetHRID(), folderHrid));

                if (specialSubFolder != null)
                {
                    return specialSubFolder;
                }
            }

            return null;
        }

        /// <summary>
        /// Splits the path into a parent path and a final name. The parent chain is created with
        /// the root type and attributes, and the final folder with the target type and attributes.
        /// For Lib\Parts\Comp, Lib and Parts get rootFolderType and Comp gets targetFolderType.
        /// </summary>
        public static async Task<(IULB_Folder Folder, bool Created)> CreateFolderWithTypeAndAttributes(IEDMS_Vault vault, string folderPath, string targetFolderType, int targetFolderAttributes, string rootFolderType, int rootFolderAttributes)
        {
            var pathPieces = folderPath.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
            var parentPath = string.Empty;
            // A single-segment path leaves parentPath empty, so CreateFolder returns (null, false)
            // and the final folder is created under the vault root.
            for (var i = 0; i < pathPieces.Length - 1; ++i)
            {
                parentPath += string.Format("{0}\\", pathPieces[i]);
            }
            var componentsFolderName = pathPieces[pathPieces.Length - 1];

            var (parentFolder, parentFolderCreated) = await CreateFolder(vault, parentPath, rootFolderType, rootFolderAttributes);
            // A null parent with a non-empty parent path means a segment failed, so the final
            // folder is not attempted.
            if (parentFolder == null && !string.IsNullOrEmpty(parentPath))
            {
                return (null, parentFolderCreated);
            }
            var (folder, folderCreated) = await GetOrCreateFolder(vault, parentFolder, componentsFolderName, targetFolderType, targetFolderAttributes);

            // Created is true if anything along the path, a parent or the final folder, was newly
            // made.
            var created = parentFolderCreated || folderCreated;
            return (folder, created);
        }
        /// <summary>
        /// Works like CreateFolderWithTypeAndAttributes with no folder attributes on either level.
        /// </summary>
        public static Task<(IULB_Folder Folder, bool Created)> CreateFolderWithType(IEDMS_Vault vault, string folderPath, string targetFolderType, string rootFolderType)
        {
            return CreateFolderWithTypeAndAttributes(vault, folderPath, targetFolderType, FolderAttributeNone, rootFolderType, FolderAttributeNone);
        }

        /// <summary>
        /// Chooses the URL source by PCL support: the part-choices client URL when supported,
        /// otherwise the vault's part catalog URL. An empty URL returns false, with the matching
        /// explanation in message. The part-choices lookup can throw instead when no preferred URL
        /// is set and no discovery service is available.
        /// </summary>
        public static bool IsMigratePartChoicesSupports(IEDMS_Vault vault, out string message)
        {
            message = string.Empty;

            string partChoicesURL;
            string noUrlMessage;
            if (IsPCLControlSupported())
            {
                partChoicesURL = GetPartChoicesClientURL();
                noUrlMessage = "PartChoices endpoint URL is not defined. Part choices will not be imported.";
            }
            else
            {
                partChoicesURL = GetPartCatalogURL(vault);
                noUrlMessage = "PartCatalog2 not supported. Part choices will not be imported.";
            }

            var result = string.IsNullOrEmpty(partChoicesURL) == false;
            if (result == false)
            {
                message = noUrlMessage;
            }

            return result;
        }

        public static bool IsMigratePartChoicesSupports(IEDMS_Vault vault)
        {
            return IsMigratePartChoicesSupports(vault, out var _);
        }

        /// <summary>
        /// Asks the EDesignData server module to generate and reserve count item HRIDs for this
        /// vault and content type, filling a new ADStrings that is returned.
        /// </summary>
        public static RT_CommonInterfaces.IStrings GetItemHrids(IEDMS_Vault vault, string namingScheme, int count, string contentTypeGuid)
        {
            var strings = new DXP.ADStrings();
            GetEDesignDataServer().GenerateAndReserveItemHRIDs(vault.GetVaultGUID(), contentTypeGuid, string.Empty, namingScheme, count, strings);

            return strings;
        }

        /// <summary>
        /// With a preferred vault GUID, the vault is looked up by that GUID; otherwise the server
        /// manager's enterprise vault is used.
        /// </summary>
        public static IEDMS_Vault GetCurrentVault()
        {
            if (IsEnterpriseVault() == false)
            {
                return new VaultHelperService().GetVaultByGUID(preferredVaultGUID);
            }

            var currentVault = Edms.GetDxpServerManager().GetEnterpriseVault();
            return currentVault;
        }

        public static IEDMS_SettingsService GetCurrentSettingsService()
        {
            // Only the enterprise branch has a settings service. A preferred vault yields null,
            // which callers must handle.
            if (IsEnterpriseVault() == false)
            {
                return null;
            }

            var settingsService = Edms.GetDxpServerManager().GetSettingsService();
            return settingsService;
        }

        public static string GetPartCatalogURL(IEDMS_Vault vault)
        {
            // A configured preferred URL takes precedence over the vault's own catalog URL.
            if (string.IsNullOrEmpty(preferredPartCatalogURL))
            {
                return vault.GetCatalogURL();
            }
            
            return preferredPartCatalogURL;
        }

        /// <summary>
        /// Uses the part-choices client when PCL control is supported, otherwise the part-catalog
        /// client. Both receive the vault session handle.
        /// </summary>
        public static PartChoiceReleaser CreatePartChoiceReleaser(IEDMS_Vault vault)
        {
            var sessionId = vault.GetSessionHandle();

            if (IsPCLControlSupported())
            {
                return new PartChoiceReleaserPartChoicesClient(GetPartChoicesClientURL(), sessionId);
            }

            return new PartChoiceReleaserPartCatalogClient(GetPartCatalogURL(vault), sessionId);
        }

        /// <summary>
        /// The URL is resolved in order: the preferred URL from settings, then the discovery
        /// service's PARTCATALOG_API URL, then its Components URL. The last lookup is returned as
        /// is, even when empty.
        /// </summary>
        public static string GetPartChoicesClientURL()
        {
            if (!string.IsNullOrEmpty(preferredPartChoicesURL))
            {
                return preferredPartChoicesURL;
            }

            // Because of the null-conditional operator, a missing server manager throws the same
            // exception as a missing discovery service.
            var serviceManager = DXP.Edms.GetDxpServerManager()?.GetDiscoveryService();
            if (serviceManager == null)
            {
                throw new Exception("DiscoveryService is not available");
            }

            var partChoicesClientURL = serviceManager.GetServiceURL("PARTCATALOG_API");
            if (string.IsNullOrEmpty(partChoicesClientURL))
            {
                partChoicesClientURL = serviceManager.GetServiceURL("Components");
            }

            return partChoicesClientURL;
        }

        public static IEDesignDataInterface GetEDesignDataServer()
        {
            // The module is looked up by name and cast, so a missing module and a module of
            // another type both end in the exception below.
            var edDataServer = GlobalVars.Client.GetServerModuleByName("EDesignData") as IEDesignDataInterface;
            if (edDataServer == null)
            {
                throw new Exception("EDesignData server module is not found");
            }

            return edDataServer;
        }

        public static string GetFolderTypeCodeFromFolderTypeGUID(string folderTypeGUID)
        {
            return GetEDesignDataServer().GetFolderTypeCodeFromFolderTypeGUID(folderTypeGUID);
        }

        public static string GetContentTypeCodeFromContentTypeGUID(string contentTypeGUID)
        {
            return GetEDesignDataServer().GetContentTypeCodeFromContentTypeGUID(contentTypeGUID);
        }

        /// <summary>
        /// Preferred vaults skip the license check and always pass. The enterprise branch requires
        /// the user info to allow the component management feature, and missing user info counts as
        /// not allowed.
        /// </summary>
        public static bool CheckReleaseComponentsLicense()
        {
            if (IsEnterpriseVault() == false)
            {
                return true;
            }

            var userInfoResult = Edms.GetDxpServerManager()?.GetUserInfo();
            return userInfoResult != null && userInfoResult.StrictFeatureAllowed("Melnotro_Vault_Component_Management");
        }

        /// <summary>
        /// The settings file is read from the directory of the executing assembly, not from the
        /// working directory.
        /// </summary>
        private static string GetSettingsFilePath()
        {
            return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), SettingsFileName);
        }
    }
}
