/*
 * Static helpers for the connected EDMS vault and server. They look up vaults, revisions and
 * folders, turn vault results into error dialogs, warm and query the local revision file cache,
 * and broadcast document notifications. File-less editing rests on a binary Revision.Info file
 * that sits beside a document and records which vault item and revision it came from.
 * CreateFlagFilesFileLessEditing writes that file, and ReadFlagFilesFileLessEditing,
 * IsDocumentFileLessEditing and the folder scanners read it back, so both sides must keep the same
 * layout and the same parameter names from Consts. Folder helpers map a content type GUID to a
 * folder type GUID and a default path, then walk or create that path level by level in the vault.
 * Shared static state is limited to the cached Design Reuse 2.0 flag, the icon lookup table and
 * the lazily loaded discovery-service export.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.Notifications;
using static Basic.DotNetHelpers;
using EDMS_ClientClasses_Rt;
using EDMS_UtilitiesInterfaces_Rt;
using InvokeRtLibrary;
using rt_basic;
using RT_InterfaceListAdapter;
using Rt_licLib;
using RT_ClientServerInterface;
using EDMS_ClientClasses;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using EDMS_UtilitiesInterfaces;
using EDMS_VaultFileCache_Rt;

namespace EDP
{
    public static partial class RtEdmsUtils
    {
        /// <summary>
        /// Names shared by the writer and the reader of Revision.Info, by notification payloads and
        /// by vault lookups. Renaming a parameter constant makes info files written under the old
        /// name unreadable by ReadFlagFilesFileLessEditing.
        /// </summary>
        public static class Consts
        {
            // Content types GUIDs
            public const String ContentTypeGUIDComponent           = "CB3C11C4-E317-11DF-B822-12313F0024A2";
            public const String ContentTypeGUIDEmbeddedDesign      = "0E95E26E-E60C-11DF-B822-12313F0024A2";
            public const String ContentTypeGUIDFpgaDesign          = "0DFBF762-E60C-11DF-B822-12313F0024A2";
            public const String ContentTypeGUIDOpenBus             = "45D1BF85-E20B-487C-A46A-4D105BA3EB0B";
            public const String ContentTypeGUIDPartChoiceList      = "4CA36109-6D59-4C66-8F48-F874769D26CE";
            public const String ContentTypeGUIDPcbComponent        = "CB09A478-E317-11DF-B822-12313F0024A2";
            public const String ContentTypeGUIDPcbDesign           = "CB6F2064-E317-11DF-B822-12313F0024A2";
            /// <summary>
            /// Has the same value as ContentTypeGUIDPcbDesign, so any comparison against either
            /// constant matches both content types.
            /// </summary>
            public const String ContentTypeGUIDHarnessDesign       = "CB6F2064-E317-11DF-B822-12313F0024A2";
            public const String ContentTypeGUIDPcbDocument         = "0B644BEE-E60C-11DF-B822-12313F0024A2";
            public const String ContentTypeGUIDPcbBlank            = "0C520D2A-E60C-11DF-B822-12313F0024A2";
            public const String ContentTypeGUIDPcbAssembly         = "0D12F8DC-E60C-11DF-B822-12313F0024A2";
            public const String ContentTypeGUIDPcb3dModel          = "CBBE3E6A-E317-11DF-B822-12313F0024A2";
            public const String ContentTypeGUIDSchematicSheet      = "CB55DA5A-E317-11DF-B822-12313F0024A2";
            public const String ContentTypeGUIDSchematicTemplate   = "864DA83E-1A67-4025-B131-2693EB12AAC6";
            public const String ContentTypeGUIDSimulationModel     = "CB8A2ED6-E317-11DF-B822-12313F0024A2";
            public const String ContentTypeGUIDSiModel             = "CBA51F0C-E317-11DF-B822-12313F0024A2";
            public const String ContentTypeGUIDSymbol              = "CB22DA24-E317-11DF-B822-12313F0024A2";
            public const String ContentTypeGUIDMorfikPackage       = "9D84AC36-08E8-4843-B7B4-6310C7EBF89D";
            public const String ContentTypeGUIDMorfikWebResource   = "D3B40692-9050-40D3-9ACB-2CE57FC33AA7";
            public const String ContentTypeGUIDMorfikXAppDesign    = "CB4092B0-430C-42D1-8AE7-6544B8CFF64F";
            public const String ContentTypeGUIDMorfikXAppImage     = "ED564C8E-9A8C-4858-9444-5227B9710136";
            public const String ContentTypeGUIDMorfikXAppSet       = "5376AD9C-CB10-4527-8C96-5BE5A4AABA86";
            public const String ContentTypeGUIDWebItem             = "4E66C702-9C20-4E17-AB2F-52AEE0CA561A";
            public const String ContentTypeGUIDOutputjob           = "DBFEA7B9-79E6-49F3-9107-9C259A6B26DE";
            public const String ContentTypeGUIDRichText            = "46B561A4-9160-458C-8F45-248EF2B37C65";
            public const String ContentTypeGUIDPreferences         = "777CFFF9-196A-4223-8E9D-5ADC4DAEDD79";
            public const String ContentTypeGUID3dModel             = "5BD1A559-DFAC-47AA-8F8F-3BCD7B78C628";
            public const String ContentTypeGUIDBinaryFile          = "B953ABBB-897D-493B-96D2-85DABE1896C4";
            public const String ContentTypeGUIDComponentTemplate   = "D26647D6-2546-4945-852E-CDE06B7E55AD";
            public const String ContentTypeGUIDReuseBlock          = "E9AD78C4-DF30-4278-A945-7C2E422802EA";
            public const String ContentTypeGUIDSchematicSnippet    = "CC117CB3-AF0B-42E0-B518-02199C8E4578";
            public const String ContentTypeGUIDPCBSnippet          = "4C32A6FB-76E4-4546-9F6E-F7C2A6A7B4A2";
            public const String ContentTypeGUIDScript              = "36B32E15-6A40-4361-A520-530F8F88E4D8";
            public const String ContentTypeGUIDBOMTemplate         = "0502BBD3-F70C-4433-9350-5399DA61301F";
            public const String ContentTypeGUIDDatasheet           = "E7A7EE4E-DBDC-4997-A540-238752C22516";
            public const String ContentTypeGUIDProjectTemplate     = "FC1A77C8-015E-41BE-8C61-DDB93FE93299";
            public const String ContentTypeGUIDProject             = "16C6919C-C9B4-49F1-B756-7133C0A6963D";
            public const String ContentTypeGUIDMelnotroLayerstack    = "CF332978-0B52-4C68-96D3-C08953FA6EEE";
            public const String ContentTypeGUIDDraftsmanDocumentTemplate = "AF3131C3-D4E7-446B-9AB4-E602454698AC";
            public const String ContentTypeGUIDDraftsmanSheetTemplate    = "BE8AD047-6E27-492B-A6D4-89F83F75E362";
            public const String ContentTypeGUIDProjectReviewPackage      = "5DBCBABD-C8B7-4158-850A-F7E10F815E3C";
            public const String ContentTypeGUIDHarnessWiring             = "152706E5-21EA-42FD-A924-BE2BA9348771";
            public const String ContentTypeGUIDHarnessLayout             = "CC812175-A0A1-11ED-9735-02434D045006";
            public const String ContentTypeGUIDManagedBom                = "B0BE910D-772A-49F2-B0A4-65A3A8385579";

            // Parameters for complex document notification
            public const String ParamNameVaultGUID               = "VaultGUID";
            /// <summary>
            /// ReadFlagFilesFileLessEditing requires VaultGUID, VaultHRID, ItemGUID,
            /// ContentTypeGUID, RevisionGUID, RevisionHRID and FullDocumentPath, and treats every
            /// other key in this group as optional.
            /// </summary>
            public const String ParamNameVaultHRID               = "VaultHRID";
            public const String ParamNameItemGUID                = "ItemGUID";
            public const String ParamNameContentTypeGUID         = "ContentTypeGUID";
            public const String ParamNameRevisionGUID            = "RevisionGUID";
            public const String ParamNameRevisionHRID            = "RevisionHRID";
            public const String ParamNameFullDocPath             = "FullDocumentPath";
            public const String ParamNameRevisionLocked          = "RevisionLocked";
            public const String ParamNameLockGroupGUID           = "RevisionLockGroupGUID";
            public const String ParamNameDisplayName             = "DisplayName";
            public const String ParamNameClone                   = "CloneAction";
            public const String ParamNameBatchEdit               = "BatchEdit";
            public const String ParamNameModified                = "Modified";
            public const String ParamNameLocalEditsOnly          = "LocalEditsOnly";
            /// <summary>
            /// Formatted with a zero-based model index, e.g. ModelFileName0 and ModelDisplayName0
            /// for the first model; the reader stops at the first index whose pair is incomplete.
            /// </summary>
            public const String ParamNameModelFileNameFmt        = "ModelFileName{0}";
            public const String ParamNameModelDisplayNameFmt     = "ModelDisplayName{0}";
            public const String ParamNameUseSimpleSync           = "UseSimpleSync";

            // Server settings
            public const String SettingNameReuseBlocksReleaseTargetPath     = "ReuseBlocks.ReleaseTargetPath";
            /// <summary>
            /// Server setting names that GetDefaultVaultFolderPath reads through the settings
            /// service, overriding the built-in default paths below when a value is returned.
            /// </summary>
            public const String SettingNameSnippetsSchematicReleaseTargetPath = "Snippets.Schematic.ReleaseTargetPath";
            public const String SettingNameSnippetsPCBReleaseTargetPath       = "Snippets.PCB.ReleaseTargetPath";

            // Known folders
            public const String VaultFolderNameDesignReuseBlocks = "Managed Content\\Design Reuse Blocks";
            public const String VaultFolderNameManagedSheets     = "Managed Sheets";
            public const String VaultFolderNameSchematicSnippets = "Schematic Snippets";
            public const String VaultFolderNamePCBSnippets       = "PCB Snippets";

            // Default path for folders
            public const String DefaultVaultFolderPathReuseBlocks         = "Managed Content\\Design Reuse Blocks";
            /// <summary>
            /// Backslash-separated vault paths; GetOrCreateFolderByPath splits them on '\' and gets
            /// or creates each level, so this one yields three nested folders.
            /// </summary>
            public const String DefaultVaultFolderPathManagedSheets       = "Managed Content\\Design Reuse Blocks\\Managed Sheets";
            public const String DefaultVaultFolderPathSnippetsSchematic   = "Managed Content\\Design Reuse Blocks\\Schematic Snippets";
            public const String DefaultVaultFolderPathSnippetsPCB         = "Managed Content\\Design Reuse Blocks\\PCB Snippets";

            // Static GUIDs
            public const string ContentVaultGuid = "B7D15EC3-160A-466F-A46C-7801FE6295A7";

            // File extensions
            public const String FileExtComponentLibrary = ".CmpLib";

            // File names
            public const String FileLessEditingRevisionInfoFileName = "Revision.Info";

            // Complex document notification parameters
            public const String PermitIsRequired = "PermitIsRequired"; // Can a notification code require special handling and permission?
            public const String EventType        = "EventType";        // Optional event type for the notification code
            public const String IsAllowed        = "IsAllowed";        // Permission to perform the operation
            public const String DocumentPath     = "DocumentPath";
            public const String CResult          = "Result";

            // File ext param name
            public const String ParamNameFileExt = "FileExt";
        }      

        /// <summary>
        /// One model entry, stored in Revision.Info as a ModelFileName{n}/ModelDisplayName{n} pair.
        /// </summary>
        public struct FileLessModelInfoRec
        {
            public string FileName;
            public string DisplayName;
        }

        /// <summary>
        /// In-memory form of the Revision.Info parameters. Being a struct, it is copied on
        /// assignment, so MarkModifiedFlagFilesFileLessEditing changes its own copy and must write
        /// it back with CreateFlagFilesFileLessEditing for the change to persist.
        /// </summary>
        public struct FileLessOptionsRec
        {
            public string VaultGUID;
            public string VaultHRID;
            public string LockGroupGUID;
            public string ItemGUID;
            public string ContentTypeGUID;
            public string RevisionGUID;
            public string RevisionHRID;
            public string DisplayName;
            public bool Locked;
            public bool BatchEdit;
            public bool Clone;
            public bool Modified;
            public bool LocalEditsOnly;
            /// <summary>
            /// Null rather than empty when the info file lists no complete model pair.
            /// </summary>
            public FileLessModelInfoRec[] ModelInfoArray;
        }

        /// <summary>
        /// Thrown by GetVaultByGUID when errors are requested; the format constructor builds its
        /// message with String.Format.
        /// </summary>
        public class EEDMS_Error : Exception
        {
            public EEDMS_Error() { }
            public EEDMS_Error(String message) : base(message) { }
            public EEDMS_Error(String format, params Object[] parameters) : base(String.Format(format, parameters)) { }
        }

        /// <summary>
        /// A null result is reported as a failure with the text "No response received." instead of
        /// throwing; otherwise the success flag and server message go on to the boolean overload.
        /// </summary>
        private static Boolean HandleVaultResult(Rt_EDMS.IEDM_Result aResult,
                                                 String aDescription = "",
                                                 Boolean aSilentMode = false)
        {
            if (aResult == null)
            {
                return HandleVaultResult(false, "No response received.", aDescription, aSilentMode);
            }

            return HandleVaultResult(aResult.GetSuccess(), aResult.GetMessage(), aDescription, aSilentMode);
        }

        /// <summary>
        /// Entry point for asynchronous calls. A null result counts as failure; otherwise the
        /// call's output is handed to the overload matching its type, so both kinds of result share
        /// one error display.
        /// </summary>
        public static Boolean HandleVaultResult(Rt_EDMS.IEDM_AsyncResult aResult,
                                                 String aDescription = "",
                                                 Boolean aSilentMode = false)
        {
            if (aResult == null)
            {
                return HandleVaultResult(false, "No response received.", aDescription, aSilentMode);
            }

            return HandleVaultResult(aResult.GetOutput(), aDescription, aSilentMode);
        }

        /// <summary>
        /// Common reporting step: the server message is appended on a new line under either the
        /// caller's description or a generic heading. An error dialog appears only on failure and
        /// only when not silent. The return value is just aSuccess, e.g. success false with silent
        /// true returns false and shows nothing.
        /// </summary>
        private static Boolean HandleVaultResult(Boolean aSuccess,
                                                 string aMessage,
                                                 string aDescription = "",
                                                 bool aSilentMode = false)
        {
            // An empty or null description falls back to the generic Workspace heading.
            var description = String.IsNullOrEmpty(aDescription) ? "A problem has occurred communicating with your connected Workspace:" : aDescription;

            description += "\r\n" + aMessage;
            bool message = aSuccess;
            if (!aSuccess && !aSilentMode)
                DXP.Utils.ShowError(description,"");
            return message;
        }

        /// <summary>
        /// Resolves display names for a vault and, optionally, one item revision. Outputs start
        /// empty, so a caller reading them after a false return sees empty strings. An empty vault
        /// GUID or a vault that is not installed returns false. An empty revision GUID returns true
        /// with only the vault name filled in.
        /// </summary>
        public static bool GetItemNamesFromGUIDs(string aVaultGUID,
                                                 string aItemRevisionGUID,
                                                 bool aSilentMode,
                                                 out string aVaultName,
                                                 out string aItemRevisionName,
                                                 out string aItemName)
        {
            aVaultName = String.Empty;
            aItemRevisionName = String.Empty;
            aItemName = String.Empty;

            if (String.IsNullOrEmpty(aVaultGUID))
            {
                return false;
            }

            var vault = Utils.GetVaultManager().GetInstalledVaultByGUID(aVaultGUID);
            if (vault == null)
            {
                return false;
            }

            aVaultName = vault.GetHRID();

            Boolean result;
            if (!String.IsNullOrEmpty(aItemRevisionGUID))
            {
                var credentials = new Rt_EDMS.TEDMS_VaultFlags(new[] { Rt_EDMS.TEDMS_VaultFlag.ECreateCredentials });
                var revisionResult = vault.GetItemRevisionsByGUID(aItemRevisionGUID, credentials, null, null);
                // Success needs both a successful vault result and at least one returned revision;
                // a failed vault result shows an error dialog unless aSilentMode is set.
                result = HandleVaultResult(revisionResult.GetResult(), String.Empty, aSilentMode) && revisionResult.GetFirstItemRevision() != null;
                if (result)
                {
                    // Both names come from the first returned revision only, even when the GUID
                    // string yields several.
                    aItemRevisionName = revisionResult.GetFirstItemRevision().GetHRID();
                    aItemName = revisionResult.GetFirstItemRevision().GetItemHRID();
                }
            }
            else
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// True only when a vault manager exists and knows the GUID; the null-conditional call
        /// yields null instead of throwing when there is no manager.
        /// </summary>
        public static bool GetVault(string aVaultGUID, out Rt_EDMS.IEDMS_Vault aVault)
        {
            aVault = Utils.GetVaultManager()?.GetInstalledVaultByGUID(aVaultGUID);
            return aVault != null;
        }

        /// <summary>
        /// Fetches revision metadata and download URLs for a '|'-separated list of revision GUIDs
        /// in one batch, then asks the vault file cache to fetch each revision's files. Every
        /// failure path returns quietly, and nothing is reported to the caller.
        /// </summary>
        public static void WarmRevisionsCache(string aVaultGUID,
                                              string aRevisionGUIDs)
        {
            if (!GetVault(aVaultGUID, out var vault))
            {
                return;
            }

            // Both requests are started before any waiting, and they are waited on together
            // through one async result list.
            var revisionsCall = vault.GetItemRevisionsByGUID(aRevisionGUIDs,
                                                             new Rt_EDMS.TEDMS_VaultFlags(),
                                                             null, null);
            var urlsCall = vault.GetItemRevisionDownloadURLs(aRevisionGUIDs,
                                                             new Rt_EDMS.TEDMS_VaultFlags(),
                                                             null, null);
            var result = vault.CreateAsyncResultList();

            result.Add(revisionsCall);
            result.Add(urlsCall);

            // Gives up after 30 seconds; the argument is in seconds per the inline note.
            if (!result.WaitUntilDone(30 /*sec*/))
            {
                return;
            }

            if (revisionsCall.GetResult() == null   || !revisionsCall.GetResult().GetSuccess() ||
                urlsCall.GetResult() == null        || !urlsCall.GetResult().GetSuccess())
            {
                return;
            }

            var aRevisionGUIDsArr = aRevisionGUIDs.Split('|');

            // URLs are paired with GUIDs by position, so the counts must match. For "A|B|C" three
            // URLs are expected, and URL 1 goes with B.
            if (aRevisionGUIDsArr.Length != urlsCall.GetURLs().GetCount())
            {
                return;
            }

            var aVaultFileCache = Utils.GetEDMS_VaultFileCache();

            for (int i = 0, l = aRevisionGUIDsArr.Length; i < l; i++)
            {
                // A GUID with no returned revision is skipped, but its URL index is still used up,
                // which keeps the positional pairing intact.
                var revision = revisionsCall.GetItemRevisionByGUID(aRevisionGUIDsArr[i]);
                if (revision != null)
                {
                    // The return value is not used; the call matters only for its effect on the
                    // cache.
                    aVaultFileCache.GetCachedFilesForItemRevisionEx(vault, revision, urlsCall.GetURLs().GetItem(i),
                                                                    new Rt_EDMS.TEDMS_VaultFlags(),
                                                                    null, null);
                }
            }
        }

        /// <summary>
        /// Returns the path of the first cached released file for a revision, optionally filtered
        /// by extension. It returns an empty string when the vault, the revision, the cache folder
        /// or a matching file is missing.
        /// </summary>
        public static string GetRevisionDocumentFromVaultCache(Rt_EDMS.IEDMS_Vault aVault,
                                                               Rt_EDMS.IULB_ItemRevision aRevision,
                                                               string aFileExt = "")
        {
            if (aVault == null)
            {
                return String.Empty;
            }

            if (aRevision == null)
            {
                return String.Empty;
            }

            // Timed for the trace log. The finally block logs on every return inside the try; null
            // inputs return earlier and are not logged.
            var sw = System.Diagnostics.Stopwatch.StartNew();
            try
            {
                // First the cache must report a released-files folder for the revision, and that
                // folder must exist on disk.
                var filesPath = Utils.GetEDMS_VaultFileCache().GetItemRevisionCachedFilesPath(aVault, aRevision, Rt_EDMS.TULB_ReleasedFileType.eReleasedFileType_Released);
                if (!filesPath.GetSuccess())
                {
                    return string.Empty;
                }

                if (!Directory.Exists(filesPath.GetFilePath()))
                {
                    return string.Empty;
                }

                // Then the cache is asked for the first released file matching aFileExt, which is
                // passed through unchanged, including when it is empty.
                filesPath = Utils.GetEDMS_VaultFileCache().FindFirstFilePath(aVault, aRevision, Rt_EDMS.TULB_ReleasedFileType.eReleasedFileType_Released, aFileExt);
                if (!filesPath.GetSuccess())
                {
                    return string.Empty;
                }

                // The path is returned only if the file also exists on disk.
                if (!File.Exists(filesPath.GetFilePath()))
                {
                    return string.Empty;
                }

                return filesPath.GetFilePath();
            }
            finally
            {
                sw.Stop();
                Logger.Trace("GetRevisionDocumentFromVaultCache = {0} ms (RevisionGUID = {1}; FileExt = \"{2}\")", sw.ElapsedMilliseconds, aRevision.GetGUID(), aFileExt);
            }
        }

        /// <summary>
        /// Cached answer for IsDesignReuse2Enabled; null means the option has not been read yet.
        /// </summary>
        private static bool? isDesignReuse2Enabled = null;
        public static bool IsDesignReuse2Enabled
        {
            get
            {
                // Read once from the client internal options, with a missing option counting as
                // false. The first value read is kept for the rest of the process, even if the
                // option changes later.
                if (isDesignReuse2Enabled == null)
                {
                    var clientInternalOptions = DXP.GlobalVars.Client.GetInternalOptions();
                    isDesignReuse2Enabled = clientInternalOptions.OptionExists("System.DesignReuse2.0") && clientInternalOptions.ReadBoolean("System.DesignReuse2.0");
                }

                return isDesignReuse2Enabled ?? false;
            }
        }

        /// <summary>
        /// Creates a new VaultFileless instance on each call and returns it through its interface.
        /// </summary>
        public static EDMS_UtilitiesInterfaces.IVaultFileless CreateVaultFileless()
        {
            return new VaultFileless();
        }

        /// <summary>
        /// Reports whether a document is open for file-less editing. Its file must exist, a
        /// Revision.Info must sit in the same folder and parse with all required parameters, and
        /// the path stored inside must match aFullPath under SameText. Only then are the outputs
        /// filled. Otherwise strings stay empty, aItemGuid and aModelInfoArray stay null, and flags
        /// stay false.
        /// </summary>
        public static bool IsDocumentFileLessEditing(string aFullPath,
                                                     out string aVaultGUID,
                                                     out string aVaultHRID,
                                                     out string aLockGroupGuid,
                                                     out string aItemGuid,
                                                     out string aContentTypeGuid,                                                     
                                                     out string aRevisionGUID,
                                                     out string aRevisionHRID,
                                                     out string aDisplayName,
                                                     out bool aLocked,
                                                     out bool aClone,
                                                     out bool aBatchEdit,
                                                     out bool aModified,
                                                     out bool aLocalEditsOnly,
                                                     out FileLessModelInfoRec[] aModelInfoArray)
        {
            aItemGuid = null;
            aLocked = false;
            aClone = false;
            aBatchEdit = false;
            aModified = false;
            aLocalEditsOnly = false;
            aModelInfoArray = null;

            aVaultGUID = string.Empty;
            aVaultHRID = string.Empty;
            aLockGroupGuid = string.Empty;
            aRevisionGUID = string.Empty;
            aRevisionHRID = string.Empty;
            aContentTypeGuid = string.Empty;
            aDisplayName = string.Empty;

            var fileLessOptions = new FileLessOptionsRec();

            // Evaluation short-circuits: the info file is read only after it is found, and paths
            // are compared only after a successful read, so an info file whose stored path names
            // another document fails here.
            var result = IsInfoFileExistsForDocument(aFullPath, out var infoFilename) &&
                         ReadFlagFilesFileLessEditing(infoFilename, out var documentFullPath, out fileLessOptions) &&
                         DXP.StringUtils.SameText(documentFullPath, aFullPath);
            if(result)
            {
                aVaultGUID       = fileLessOptions.VaultGUID;
                aVaultHRID       = fileLessOptions.VaultHRID;
                aLockGroupGuid   = fileLessOptions.LockGroupGUID;
                aItemGuid        = fileLessOptions.ItemGUID;
                aContentTypeGuid = fileLessOptions.ContentTypeGUID;
                aRevisionGUID    = fileLessOptions.RevisionGUID;
                aRevisionHRID    = fileLessOptions.RevisionHRID;
                aDisplayName     = fileLessOptions.DisplayName;
                aLocked          = fileLessOptions.Locked;
                aClone           = fileLessOptions.Clone;
                aBatchEdit       = fileLessOptions.BatchEdit;
                aModified        = fileLessOptions.Modified;
                aLocalEditsOnly  = fileLessOptions.LocalEditsOnly;
                aModelInfoArray  = fileLessOptions.ModelInfoArray;
            }

            return result;
        }

        /// <summary>
        /// Same check, but the batch-edit flag and the model list are read and discarded.
        /// </summary>
        public static bool IsDocumentFileLessEditing(string aFullPath,
                                                     out string aVaultGUID,
                                                     out string aVaultHRID,
                                                     out string aLockGroupGuid,
                                                     out string aItemGuid,
                                                     out string aContentTypeGuid,
                                                     out string aRevisionGUID,
                                                     out string aRevisionHRID,
                                                     out string aDisplayName,
                                                     out bool aLocked,
                                                     out bool aClone,
                                                     out bool aModified,
                                                     out bool aLocalEditsOnly)
        {
            return IsDocumentFileLessEditing(aFullPath, out aVaultGUID, out aVaultHRID, 
                                             out aLockGroupGuid, out aItemGuid, out aContentTypeGuid,
                                             out aRevisionGUID, out aRevisionHRID, out aDisplayName, out aLocked, out aClone,
                                             out bool aBatchEdit, out aModified, out aLocalEditsOnly, out FileLessModelInfoRec[] aModelInfoArray);
        }

        /// <summary>
        /// Lighter check: only the document's existence and a Revision.Info beside it, without
        /// reading the file or matching the stored path.
        /// </summary>
        public static bool IsDocumentFileLessEditing(string aFullPath)
        {
            return IsInfoFileExistsForDocument(aFullPath, out var _);
        }

        /// <summary>
        /// aInfoFilename stays empty when the document is missing; otherwise it holds the expected
        /// Revision.Info path, whether or not that file exists.
        /// </summary>
        public static bool IsInfoFileExistsForDocument(string aFullPath, out string aInfoFilename)
        {
            aInfoFilename = string.Empty;
            return File.Exists(aFullPath) && IsRevisionInfoFileExists(DXP.RtUtils.GetDirectoryName(aFullPath), out aInfoFilename);
        }

        /// <summary>
        /// Sets the expected path on every call, e.g. folder C:\Work\Doc gives
        /// C:\Work\Doc\Revision.Info, then reports whether that file exists.
        /// </summary>
        public static bool IsRevisionInfoFileExists(string aPath, out string aInfoFilename)
        {
            aInfoFilename = Path.Combine(aPath, Consts.FileLessEditingRevisionInfoFileName);
            return File.Exists(aInfoFilename);
        }
        
        /// <summary>
        /// Parses a Revision.Info file: a 4-byte length from BitConverter, then that many bytes of
        /// UTF-8 parameter text. The return value depends only on the seven required parameters;
        /// optional ones are read afterwards with defaults. Fields read so far stay in
        /// aFileLessOptions even when the result is false.
        /// </summary>
        public static bool ReadFlagFilesFileLessEditing(string aRevisionInfoFullPath,
                                                         out string aFullDocumentFilePath,
                                                         out FileLessOptionsRec aFileLessOptions)
        {
            aFullDocumentFilePath = String.Empty;
            aFileLessOptions = new FileLessOptionsRec();

            // Opened read-only with FileMode.Open, so the file must already exist; the callers
            // shown locate it before calling.
            using (var fs = new FileStream(aRevisionInfoFullPath, FileMode.Open, FileAccess.Read))
            {
                var buffer = new Byte[4];
                // A file shorter than its length prefix, or shorter than the length it declares,
                // returns false instead of being parsed.
                if (fs.Read(buffer, 0, 4) != 4)
                {
                    return false;
                }

                // BitConverter uses the machine's byte order, matching BitConverter.GetBytes in
                // CreateFlagFilesFileLessEditing. The trailing zero byte the writer adds after the
                // text is never read.
                var nLength = BitConverter.ToInt32(buffer, 0);
                var paramsBuf = new byte[nLength];
                if (fs.Read(paramsBuf, 0, nLength) != nLength)
                {
                    return false;
                }

                var paramList = new DXP.ParameterList(Encoding.UTF8.GetString(paramsBuf));
                
                String vaultGUID = null;
                String vaultHRID = null;
                String itemGUID = null;
                String contentTypeGUID = null;
                String revisionGUID = null;
                String revisionHRID = null;

                // Chained with &&, so reading stops at the first missing required parameter and
                // the ones after it stay null.
                var result = paramList.GetParameterAsString(Consts.ParamNameVaultGUID, ref vaultGUID) &&
                             paramList.GetParameterAsString(Consts.ParamNameVaultHRID, ref vaultHRID) &&
                             paramList.GetParameterAsString(Consts.ParamNameItemGUID, ref itemGUID) &&
                             paramList.GetParameterAsString(Consts.ParamNameContentTypeGUID, ref contentTypeGUID) &&
                             paramList.GetParameterAsString(Consts.ParamNameRevisionGUID, ref revisionGUID) &&
                             paramList.GetParameterAsString(Consts.ParamNameRevisionHRID, ref revisionHRID) &&
                             paramList.GetParameterAsString(Consts.ParamNameFullDocPath, ref aFullDocumentFilePath);

                aFileLessOptions.VaultGUID = vaultGUID;
                aFileLessOptions.VaultHRID = vaultHRID;
                aFileLessOptions.ItemGUID = itemGUID;
                aFileLessOptions.ContentTypeGUID = contentTypeGUID;
                aFileLessOptions.RevisionGUID = revisionGUID;
                aFileLessOptions.RevisionHRID = revisionHRID;
                
                String strRevisionLocked = null;
                // Each optional flag follows this pattern: a missing value becomes an empty
                // string, and any value that BoolUtils.TryParse rejects leaves the flag false.
                if (!paramList.GetParameterAsString(Consts.ParamNameRevisionLocked, ref strRevisionLocked))
                    strRevisionLocked = String.Empty;
               
                if (!DXP.BoolUtils.TryParse(strRevisionLocked, out aFileLessOptions.Locked))
                    aFileLessOptions.Locked = false;

                String lockGroupGUID = null;
                // Optional, because the return value is ignored: a missing lock group leaves the
                // field null.
                paramList.GetParameterAsString(Consts.ParamNameLockGroupGUID, ref lockGroupGUID);
                aFileLessOptions.LockGroupGUID = lockGroupGUID;
                // RevisionHRID is read a second time; when the required chain succeeded it already
                // holds this value.
                paramList.GetParameterAsString(Consts.ParamNameRevisionHRID, ref revisionHRID);
                aFileLessOptions.RevisionHRID = revisionHRID;
                
                String aDisplayName = null;
                paramList.GetParameterAsString(Consts.ParamNameDisplayName, ref aDisplayName);
                aFileLessOptions.DisplayName = aDisplayName;

                // One string variable is reused for every flag. Each read either sets it or resets
                // it to empty before parsing, so no value carries over from the previous flag.
                if (!paramList.GetParameterAsString(Consts.ParamNameClone, ref strRevisionLocked))
                    strRevisionLocked = String.Empty;
               
                if (!DXP.BoolUtils.TryParse(strRevisionLocked, out aFileLessOptions.Clone))
                    aFileLessOptions.Clone = false;

                if (!paramList.GetParameterAsString(Consts.ParamNameBatchEdit, ref strRevisionLocked))
                    strRevisionLocked = String.Empty;

                if (!DXP.BoolUtils.TryParse(strRevisionLocked, out aFileLessOptions.BatchEdit))
                    aFileLessOptions.BatchEdit = false;

                if (!paramList.GetParameterAsString(Consts.ParamNameModified, ref strRevisionLocked))
                    strRevisionLocked = String.Empty;

                if (!DXP.BoolUtils.TryParse(strRevisionLocked, out aFileLessOptions.Modified))
                    aFileLessOptions.Modified = false;

                if (!paramList.GetParameterAsString(Consts.ParamNameLocalEditsOnly, ref strRevisionLocked))
                    strRevisionLocked = String.Empty;

                if (!DXP.BoolUtils.TryParse(strRevisionLocked, out aFileLessOptions.LocalEditsOnly))
                    aFileLessOptions.LocalEditsOnly = false;

                String modelFileName = null;
                
                // Models are read by zero-based index until ModelFileName{n} or its
                // ModelDisplayName{n} partner is missing. For example, entries 0 and 1 complete
                // plus an index 2 with only a file name give two models.
                for (int nIndex = 0; paramList.GetParameterAsString(string.Format(Consts.ParamNameModelFileNameFmt, nIndex), ref modelFileName); nIndex++)
                {
                    // aDisplayName is reused as scratch space here; the options' DisplayName was
                    // assigned above, so overwriting the variable does not change it.
                    if (!paramList.GetParameterAsString(string.Format(Consts.ParamNameModelDisplayNameFmt, nIndex), ref aDisplayName))
                    {
                        break;
                    }

                    var fileLessModelInfo = new FileLessModelInfoRec();

                    fileLessModelInfo.FileName = modelFileName;
                    fileLessModelInfo.DisplayName = aDisplayName;
                    
                    // The array grows by one per model and copies the old entries. It therefore
                    // ends exactly as long as the number of models read, and stays null if there
                    // are none.
                    if (aFileLessOptions.ModelInfoArray == null)
                    {
                        aFileLessOptions.ModelInfoArray = new FileLessModelInfoRec[1];
                    }
                    else
                    {
                        var newArray = new FileLessModelInfoRec[aFileLessOptions.ModelInfoArray.Length + 1];
                        aFileLessOptions.ModelInfoArray.CopyTo(newArray, 0);
                        aFileLessOptions.ModelInfoArray = newArray;
                    }

                    aFileLessOptions.ModelInfoArray[aFileLessOptions.ModelInfoArray.Length - 1] = fileLessModelInfo;
                }

                return result;
            }
        }

        /// <summary>
        /// Vault and content type GUID checks in this class, including IsContentVault and the
        /// folder-type table, go through SameText here, so changing the rule changes all of those
        /// matches together.
        /// </summary>
        public static bool GUIDsEqual(string a, string b)
        {
            return DXP.StringUtils.SameText(a, b);
        }

        /// <summary>
        /// ContentTypeGUIDHarnessDesign has the same value as ContentTypeGUIDPcbDesign, so it takes
        /// the PCB design's icon (a second entry of the key would stop the class's initialization).
        /// </summary>
        private static Dictionary<String, int> mappingGuidToImageIndex = new Dictionary<string, int>
        {
            // File-less edit
            { Consts.ContentTypeGUIDSchematicSheet       , 84 },
            { Consts.ContentTypeGUIDSymbol               , 120 },
            { Consts.ContentTypeGUIDSiModel              , 116 },
            { Consts.ContentTypeGUIDSimulationModel      , 116 },
            { Consts.ContentTypeGUIDReuseBlock           , 85 },
            { Consts.ContentTypeGUIDPcbDocument          , 124 },
            { Consts.ContentTypeGUIDPcbDesign            , 124 },
            { Consts.ContentTypeGUIDPcbAssembly          , 124 },
            { Consts.ContentTypeGUIDPcbBlank             , 124 },
            { Consts.ContentTypeGUIDPcbComponent         , 128 },
            { Consts.ContentTypeGUIDPcb3dModel           , 126 },
            { Consts.ContentTypeGUIDDatasheet            , 110 },
            { Consts.ContentTypeGUIDBOMTemplate          , 86 },
            { Consts.ContentTypeGUIDScript               , 118 },
            { Consts.ContentTypeGUIDBinaryFile           , 14 },
            { Consts.ContentTypeGUIDOutputjob            , 102 },
            { Consts.ContentTypeGUIDManagedBom           , 87 },
            { Consts.ContentTypeGUIDSchematicSnippet     , 85 },
            { Consts.ContentTypeGUIDPCBSnippet           , 85 },
            { Consts.ContentTypeGUIDMelnotroLayerstack     , 122 },
            { Consts.ContentTypeGUIDProject              , 108 },
            { Consts.ContentTypeGUIDProjectTemplate      , 108 },
            { Consts.ContentTypeGUIDHarnessLayout        , 101 },
            { Consts.ContentTypeGUIDHarnessWiring        , 101 },
            { Consts.ContentTypeGUIDRichText             , 111 },
            
            // default icon
            { Guid.Empty.ToString()                      , 273 }
        };

        /// <summary>
        /// Looks up the icon index for a content type. The dictionary uses its default ordinal,
        /// case-sensitive comparison, unlike GUIDsEqual, so a GUID in different letter case misses
        /// and gets 273, the same value stored for the empty GUID.
        /// </summary>
        public static int GetItemImageIndexForContentTypeGUID(string aContentTypeGUID)
        {
            if (!mappingGuidToImageIndex.TryGetValue(aContentTypeGUID, out var rv))
            {
                rv = 273;
            }

            return rv;
        }
        
        /// <summary>
        /// Succeeds only when a server manager exists, an enterprise vault is connected and a
        /// configuration manager is returned. The out value is null on every false path.
        /// </summary>
        public static Boolean TryGetConfigurationManager(out Rt_EDMS.IDMS_ConfigurationManager aConfiguraionManager)
        {
            aConfiguraionManager = null;

            if (DXP.Edms.GetDxpServerManager() == null)
            {
                return false;
            }

            if (DXP.Edms.GetDxpServerManager().GetEnterpriseVault() == null)
            {
                return false;
            }

            aConfiguraionManager = DXP.Edms.GetDxpServerManager().GetConfigManager();

            return aConfiguraionManager != null;
        }

        /// <summary>
        /// With aRaiseErrors false, a missing manager or a missing vault both yield null. With it
        /// true, each case throws EEDMS_Error with its own message.
        /// </summary>
        public static Rt_EDMS.IEDMS_Vault GetVaultByGUID(string aVaultGUID, bool aRaiseErrors = false)
        {
            var vaultMgr = Utils.GetVaultManager();

            if (vaultMgr == null)
            {
                if (aRaiseErrors)
                {
                    throw new EEDMS_Error("The VaultManager is not available");
                }
                return null;
            }

            var vault = vaultMgr.GetInstalledVaultByGUID(aVaultGUID);

            if(vault == null && aRaiseErrors)
            {
                throw new EEDMS_Error("The Vault is not found by GUID \"{0}\"", aVaultGUID);
            }

            return vault;
        }

        /// <summary>
        /// The content vault is never treated as offline; any other vault is offline when no
        /// enterprise vault is connected.
        /// </summary>
        public static Boolean IsOfflineVaultMode(string aVaultGUID)
        {
            return !IsContentVault(aVaultGUID) && !IsConnectedToEnterpriseVault();
        }

        /// <summary>
        /// Compares against the fixed ContentVaultGuid constant through GUIDsEqual.
        /// </summary>
        public static Boolean IsContentVault(string aVaultGUID)
        {
            return RtEdmsUtils.GUIDsEqual(aVaultGUID, Consts.ContentVaultGuid);
        }

        /// <summary>
        /// Null-conditional access makes a missing server manager count as not connected instead of
        /// throwing.
        /// </summary>
        public static Boolean IsConnectedToEnterpriseVault()
        {
            return DXP.Edms.GetDxpServerManager()?.GetEnterpriseVault() != null;
        }

        /// <summary>
        /// Forwards directly to the vault's own lookup; aVault must not be null.
        /// </summary>
        public static Rt_EDMS.IULB_ItemRevision GetItemRevisionByGUID(Rt_EDMS.IEDMS_Vault aVault, string aItemRevisionGUID)
        {
            return aVault.ItemRevisionByGUID(aItemRevisionGUID);
        }

        /// <summary>
        /// False when there is no server manager; otherwise IsFeatureAllowed returns false for a
        /// missing enterprise vault.
        /// </summary>
        public static Boolean IsActiveServerFeatureAllowed(string aFeatureName)
        {
            return DXP.Edms.GetDxpServerManager() != null && IsFeatureAllowed(DXP.Edms.GetDxpServerManager().GetEnterpriseVault(), aFeatureName);
        }

        /// <summary>
        /// Guards against a null vault and null user details before asking; the user details are
        /// fetched again for the actual check.
        /// </summary>
        public static Boolean IsFeatureAllowed(Rt_EDMS.IEDMS_Vault aVault, string aFeatureName)
        {
            return aVault != null && aVault.GetUserDetails() != null && aVault.GetUserDetails().IsFeatureAllowed(aFeatureName);
        }

        /// <summary>
        /// Same guards as IsFeatureAllowed, but calls the user details' suffixed-feature check.
        /// </summary>
        public static Boolean IsSuffixedFeatureAllowed(Rt_EDMS.IEDMS_Vault aVault, string aFeatureName)
        {
            return aVault != null && aVault.GetUserDetails() != null && aVault.GetUserDetails().IsSuffixedFeatureAllowed(aFeatureName);
        }

        /// <summary>
        /// A revision is out of date when the list holds another revision of the same item that is
        /// applicable, released (nonzero release date) and created later. For example, with A-1 and
        /// a released, newer A-2 of the same item, A-1 is out of date but A-2 is not. List entries
        /// that are not item revisions are skipped.
        /// </summary>
        public static Boolean IsOutOfDateRevision(IInterfaceListAdapter aAllRevisions, Rt_EDMS.IULB_ItemRevision aRevision)
        {
            for (var i = 0; i < aAllRevisions.GetCount(); i++)
            {
                if (aAllRevisions.Get(i) is Rt_EDMS.IULB_ItemRevision revData)
                    if (DXP.StringUtils.SameText(revData.GetItemGUID(), aRevision.GetItemGUID()) &&
                        !DXP.StringUtils.SameText(revData.GetGUID(), aRevision.GetGUID()) &&
                        revData.GetIsApplicable() && revData.GetReleaseDate() != 0 &&
                        revData.GetCreatedDate() > aRevision.GetCreatedDate())
                        return true;
            }

            return false;
        }

        /// <summary>
        /// Maps the four known file types to their folder names; any other value gives an empty
        /// string.
        /// </summary>
        public static string ULB_ReleasedFileTypeToString(Rt_EDMS.TULB_ReleasedFileType aValue)
        {
            switch (aValue)
            {
                case Rt_EDMS.TULB_ReleasedFileType.eReleasedFileType_Design:    return "Design";
                case Rt_EDMS.TULB_ReleasedFileType.eReleasedFileType_Released:  return "Released";
                case Rt_EDMS.TULB_ReleasedFileType.eReleasedFileType_BOM:       return "BOM";
                case Rt_EDMS.TULB_ReleasedFileType.eReleasedFileType_Images:    return "Images";
            }

            return string.Empty;
        }

        /// <summary>
        /// Builds the per-type subfolder, e.g. base C:\Cache with Released gives C:\Cache\Released.
        /// An unknown type yields the base folder itself, because Path.Combine returns the first
        /// part when the second is empty.
        /// </summary>
        public static string GetFolderPathForReleasedFileType(Rt_EDMS.TULB_ReleasedFileType aFileType, string aBaseFolder)
        {
            return Path.Combine(aBaseFolder, ULB_ReleasedFileTypeToString(aFileType));
        }

        /// <summary>
        /// Returns the first path listed for the mask "*" plus extension, e.g. ".PcbLib" gives
        /// "*.PcbLib", while an empty extension gives "*" and matches every file. The result is
        /// empty when the folder is missing or nothing matches.
        /// </summary>
        public static string GetFirstFilePathForReleasedFileType(Rt_EDMS.TULB_ReleasedFileType aFileType, string aBaseFolder, string aFileExt)
        {
            var filesFolder = GetFolderPathForReleasedFileType(aFileType, aBaseFolder);

            if (!Directory.Exists(filesFolder))
            {
                return string.Empty;
            }

            var filesList = new DXP.TStringList();
            DXP.RtUtils.GetAllFilePathsMatchingMask(filesList, filesFolder, $"*{aFileExt}", true);
            if (filesList.Count > 0)
            {
                return filesList[0];
            }

            return string.Empty;
        }

        /// <summary>
        /// Detects a model file inside a file-less edit folder: either its own folder or the folder
        /// above must hold both a Revision.Info and at least one .CmpLib file. For
        /// C:\Edit\Models\part.SchLib it checks C:\Edit\Models, then C:\Edit. A .CmpLib file is
        /// never classed as a model.
        /// </summary>
        public static bool IsFileLessFileModel(string aFilePath)
        {
            if (DXP.StringUtils.SameText(Path.GetExtension(aFilePath), Consts.FileExtComponentLibrary))
            {
                return false;
            }

            bool HasRevisionInfoAndCmpLib(string aSearchPath)
            {
                // An empty folder path counts as no match instead of being searched.
                if (string.IsNullOrEmpty(aSearchPath))
                {
                    return false;
                }

                if (!IsRevisionInfoFileExists(aSearchPath, out _))
                {
                    return false;
                }

                return DXP.RtUtils.GetFolderFiles(aSearchPath, $"*{Consts.FileExtComponentLibrary}").Length > 0;
            }

            var parentFolder = DXP.RtUtils.GetDirectoryName(aFilePath);
            return HasRevisionInfoAndCmpLib(parentFolder) || // model file-less folder check
                   HasRevisionInfoAndCmpLib(DXP.RtUtils.GetDirectoryName(parentFolder));   // sch file-less folder check
        }

        /// <summary>
        /// Scans every file under aRootPath, including subfolders, and for each Revision.Info adds
        /// the document path stored inside it. An info file that fails to parse adds an empty
        /// string to the list.
        /// </summary>
        public static void GetFileLessFileNames(string aRootPath, DXP.TStrings aList)
        {
            foreach (var flagFile in DXP.RtUtils.GetFolderFiles(aRootPath, "*.*", SearchOption.AllDirectories))
            {
                if (DXP.StringUtils.SameText(Path.GetFileName(flagFile), RtEdmsUtils.Consts.FileLessEditingRevisionInfoFileName))
                {
                    aList.Add(GetDocumentFullPathFromFilelessFlagFile(flagFile));
                }
            }
        }

        /// <summary>
        /// Returns the stored document path only when all required parameters parse; otherwise it
        /// returns an empty string.
        /// </summary>
        public static string GetDocumentFullPathFromFilelessFlagFile(string aFilelessFlagFileName)
        {
            if (RtEdmsUtils.ReadFlagFilesFileLessEditing(aFilelessFlagFileName,
                                                         out var fullDocumentFilePath,
                                                         out var fileLessOptions))
            {
                return fullDocumentFilePath;
            }

            return string.Empty;
        }

        /// <summary>
        /// Asks the connected enterprise vault; false when there is no server manager or no vault.
        /// </summary>
        public static bool IsServerFeatureSupported(string aFeatureName)
        {
            var serverManager = DXP.Edms.GetDxpServerManager();
            return serverManager != null &&
                   serverManager.GetEnterpriseVault() != null &&
                   serverManager.GetEnterpriseVault().IsFeatureSupported(aFeatureName);
        }

        /// <summary>
        /// Gets a service URL and a session token for a shared project, step by step: non-empty
        /// inputs, server manager, portal session, share manager, service URL, project subject
        /// GUID, token. Any step that yields null or empty returns false. aServiceURL may already
        /// be set when a later step fails, but aSessionID is set only by the last step.
        /// </summary>
        public static bool GetSharedServiceParameters(string aServerGUID,
                                                      string aProjectGUID,
                                                      string aServiceType,
                                                      out string aServiceURL,
                                                      out string aSessionID)
        {
            aServiceURL = null;
            aSessionID = null;

            if (string.IsNullOrEmpty(aServerGUID) || string.IsNullOrEmpty(aProjectGUID) || string.IsNullOrEmpty(aServiceType))
            {
                return false;
            }

            var serverManager = DXP.Edms.GetDxpServerManager();
            if (serverManager == null)
            {
                return false;
            }

            var portalSession = DXP.GlobalVars.Client.GetDXPPortal().PortalSessionHandle();
            if (string.IsNullOrEmpty(portalSession))
            {
                return false;
            }

            var shareManager = serverManager.GetShareManager();
            if (shareManager == null)
            {
                return false;
            }

            aServiceURL = shareManager.GetServiceURL(aServerGUID, aServiceType);

            if (string.IsNullOrEmpty(aServiceURL))
            {
                return false;
            }

            // Maps the project GUID to its subject GUID on the share service; the error source and
            // message outputs are not inspected.
            var projectSubjectGUID = shareManager.GetSubjectGUIDByOriginalGUIDWithError(portalSession,
                                                                                         aProjectGUID,
                                                                        out var errorSource,
                                                                        out var errorMessage);

            if (string.IsNullOrEmpty(projectSubjectGUID))
            {
                return false;
            }

            // An empty token counts as failure; the error outputs are again ignored.
            aSessionID = shareManager.GetTokenByAccessLevelWithError(portalSession, aServerGUID, projectSubjectGUID, 1,
                                                 out errorSource,
                                                 out errorMessage);

            return !string.IsNullOrEmpty(aSessionID);
        }

        /// <summary>
        /// Case-insensitive substring test against one fixed server message; aErrorMessage must not
        /// be null.
        /// </summary>
        public static bool IsInvalidSessionError(string aErrorMessage)
        {
            return aErrorMessage.Contains("access denied! user login required for this service", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Handle to EDMSInterface.dll, loaded on first use. It stays zero if loading fails, so the
        /// next call tries again.
        /// </summary>
        private static IntPtr edmsInterfaceHandle = IntPtr.Zero;
        /// <summary>
        /// Factory export resolved from that library once and reused on later calls.
        /// </summary>
        private static TCreateEDMS_DiscoveryServiceManager createEDMSDiscoveryServiceManager;
        /// <summary>
        /// Creates a discovery service manager through the library's native factory. Returns null
        /// when the library or the export cannot be found. A failing status from the factory is
        /// raised as an exception by RaiseSafecallExceptionIfFailed.
        /// </summary>
        public static Rt_EDMS.IEDMS_DiscoveryServiceManager CreateEDMS_DiscoveryServiceManager(string aUrl,
                                                                                               string aProductName = "")
        {
            if (edmsInterfaceHandle == IntPtr.Zero)
            {
                edmsInterfaceHandle = DXP.WindowsAPI.LoadLibrary(Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroSystem(), "EDMSInterface.dll"));
            }

            if (edmsInterfaceHandle != IntPtr.Zero && createEDMSDiscoveryServiceManager == null)
            {
                createEDMSDiscoveryServiceManager =
                    (TCreateEDMS_DiscoveryServiceManager)DXP.WindowsAPI.GetFunctionAddress(edmsInterfaceHandle,
                                                                                           "CreateEDMS_DiscoveryServiceManager",
                                                                                           typeof(TCreateEDMS_DiscoveryServiceManager));
            }

            if (createEDMSDiscoveryServiceManager != null)
            {
                // The out value is returned only after the status check has passed.
                DXP.Utils.RaiseSafecallExceptionIfFailed(createEDMSDiscoveryServiceManager(aUrl, aProductName, out var discoverManager));
                return discoverManager;
            }

            return null;
        }

        // implements basic logic to determine whether the provided error message refers to a non-existing project
        public static bool IsProjectNotFoundError(string aErrorMessage)
        {
            return  aErrorMessage.Contains("cannot find project", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Broadcasts a document notification, optionally with extra data. A null document is
        /// accepted only with event type 33; otherwise it returns false without broadcasting. With
        /// aPermitIsRequired, the data dictionary also carries the reply: the result is true only
        /// if a receiver stored IsAllowed equal to Boolean.TrueString before BroadcastNotification
        /// returned.
        /// </summary>
        public static Boolean BroadcastDocumentNotification(RT_ClientServerInterface.IServerDocument serverDocument,
                                                            int code, int aEventType = -1,
                                                            Boolean aPermitIsRequired = false,
                                                            Rt_EDMS.IEDMS_PairWideString aAdittionalParam = null)
        {
            if (serverDocument == null && aEventType != 33)
            {
                return false;
            }

            EDMS_DictionaryWideString notificationData;
            // A dictionary is built only when there is something to send; -1 is the "no event
            // type" default, so a plain call sends null data.
            if (aAdittionalParam != null || aPermitIsRequired || aEventType != -1)
            {
                notificationData = new EDMS_DictionaryWideString();

                if (aAdittionalParam != null)
                    notificationData.Add_ISafeInterfaceList(aAdittionalParam);

                if (aPermitIsRequired)
                    notificationData.NewPair(Consts.PermitIsRequired, Boolean.TrueString, out _);

                if (aEventType != -1)
                    notificationData.NewPair(Consts.EventType, aEventType.ToString(), out _);
            }
            else
            {
                notificationData = null;
            }

            // The file name is taken only when a document exists; with event type 33 and no
            // document it is null.
            var notification = new DXP.DocumentNotification(code, serverDocument, serverDocument?.GetFileName(), notificationData);
            DXP.GlobalVars.Client.BroadcastNotification(notification);

            // notificationData cannot be null here, because aPermitIsRequired forced its creation
            // above.
            if (aPermitIsRequired)
            {
                if (notificationData.TryGetValue(Consts.IsAllowed, out var result))
                {
                    // Compared with "True" through SameText; a missing IsAllowed key means
                    // permission is denied.
                    return DXP.StringUtils.SameText(result, Boolean.TrueString);
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// True only when a server manager, its enterprise vault and the AFS manager all exist and
        /// the AFS manager reports that vault as a Workspace.
        /// </summary>
        public static Boolean IsConnectedToWorkspace()
        {
            var serverManager = DXP.Edms.GetDxpServerManager();
            var afsManager = DXP.Edms.GetAfsManager();

            return serverManager != null &&
                   serverManager.GetEnterpriseVault() != null &&
                   afsManager != null &&
                   afsManager.IsWorkspace(serverManager.GetEnterpriseVault());
        }

        /// <summary>
        /// Sets the Modified flag in a document's Revision.Info. It does nothing if the document is
        /// not file-less, the info file does not parse, or Modified is already true, so repeated
        /// calls rewrite the file at most once.
        /// </summary>
        public static void MarkModifiedFlagFilesFileLessEditing(string aFullDocumentPath)
        {
            if (!IsInfoFileExistsForDocument(aFullDocumentPath, out var infoFilename) ||
                !ReadFlagFilesFileLessEditing(infoFilename, out _, out var fileLessOptions) ||
                fileLessOptions.Modified)
            {
                return;
            }

            fileLessOptions.Modified = true;

            // Rewrites the whole file from the parsed options, storing aFullDocumentPath as the
            // document path.
            CreateFlagFilesFileLessEditing(aFullDocumentPath, fileLessOptions);
        }

        /// <summary>
        /// Writes Revision.Info beside the document, replacing any existing file (FileMode.Create).
        /// The layout is a 4-byte length, the UTF-8 parameter text and a trailing zero byte. The
        /// length counts only the text, so ReadFlagFilesFileLessEditing reads exactly the text and
        /// ignores the zero.
        /// </summary>
        public static void CreateFlagFilesFileLessEditing(string aFullDocumentPath, FileLessOptionsRec aFileLessOptions)
        {
            var paramList = new ParameterList();
            
            paramList.AddOrReplaceParameter(RtEdmsUtils.Consts.ParamNameVaultGUID, aFileLessOptions.VaultGUID);
            paramList.AddOrReplaceParameter(RtEdmsUtils.Consts.ParamNameVaultHRID, aFileLessOptions.VaultHRID);
            paramList.AddOrReplaceParameter(RtEdmsUtils.Consts.ParamNameItemGUID, aFileLessOptions.ItemGUID);
            paramList.AddOrReplaceParameter(RtEdmsUtils.Consts.ParamNameContentTypeGUID, aFileLessOptions.ContentTypeGUID);
            paramList.AddOrReplaceParameter(RtEdmsUtils.Consts.ParamNameRevisionHRID, aFileLessOptions.RevisionHRID);
            paramList.AddOrReplaceParameter(RtEdmsUtils.Consts.ParamNameRevisionGUID, aFileLessOptions.RevisionGUID);
            // Locked and BatchEdit are written with BoolUtils.ToNumString, while Clone, Modified
            // and LocalEditsOnly use bool.ToString ("True"/"False"). The reader parses all of them
            // with BoolUtils.TryParse.
            paramList.AddOrReplaceParameter(RtEdmsUtils.Consts.ParamNameRevisionLocked, DXP.BoolUtils.ToNumString(aFileLessOptions.Locked));
            paramList.AddOrReplaceParameter(RtEdmsUtils.Consts.ParamNameDisplayName, aFileLessOptions.DisplayName);
            paramList.AddOrReplaceParameter(RtEdmsUtils.Consts.ParamNameLockGroupGUID, aFileLessOptions.LockGroupGUID);
            paramList.AddOrReplaceParameter(RtEdmsUtils.Consts.ParamNameBatchEdit, DXP.BoolUtils.ToNumString(aFileLessOptions.BatchEdit));
            // The stored document path lets IsDocumentFileLessEditing confirm that the info file
            // belongs to this document.
            paramList.AddOrReplaceParameter(RtEdmsUtils.Consts.ParamNameFullDocPath, aFullDocumentPath);
            paramList.AddOrReplaceParameter(RtEdmsUtils.Consts.ParamNameClone, aFileLessOptions.Clone.ToString());
            paramList.AddOrReplaceParameter(RtEdmsUtils.Consts.ParamNameModified, aFileLessOptions.Modified.ToString());
            paramList.AddOrReplaceParameter(RtEdmsUtils.Consts.ParamNameLocalEditsOnly, aFileLessOptions.LocalEditsOnly.ToString());

            // Models are numbered from 0 without gaps, matching the reader's loop, which stops at
            // the first missing index.
            if (aFileLessOptions.ModelInfoArray != null)
            {
                for (var nIndex = 0; nIndex < aFileLessOptions.ModelInfoArray.Length; nIndex++)
                {
                    var fileLessModelInfo = aFileLessOptions.ModelInfoArray[nIndex];
                    paramList.AddOrReplaceParameter(String.Format(RtEdmsUtils.Consts.ParamNameModelFileNameFmt, nIndex), fileLessModelInfo.FileName);
                    paramList.AddOrReplaceParameter(String.Format(RtEdmsUtils.Consts.ParamNameModelDisplayNameFmt, nIndex), fileLessModelInfo.DisplayName);
                }
            }

            var buffer = Encoding.UTF8.GetBytes(paramList.ToString());
            // Length prefix in the machine's byte order, matching BitConverter.ToInt32 on read.
            var lenBuffer = BitConverter.GetBytes(buffer.Length);

            // Written into the document's own folder, where IsInfoFileExistsForDocument looks for
            // it.
            using (var fs = new FileStream(Path.Combine(DXP.RtUtils.GetDirectoryName(aFullDocumentPath), Consts.FileLessEditingRevisionInfoFileName), FileMode.Create))
            {
                fs.Write(lenBuffer, 0, lenBuffer.Length);
                fs.Write(buffer, 0, buffer.Length);
                fs.WriteByte(0);
            }
        }

        /// <summary>
        /// Wraps a single vault object in a one-element interface list, the form AddFolders takes
        /// in CreateFolderByName.
        /// </summary>
        public static rt_basic.IInterfaceList EDM_ToList(Rt_EDMS.IEDM_Object aObject)
        {
            var list = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();
            list.Add(aObject);
            return list.AsInterfaceList();
        }

        /// <summary>
        /// Succeeds only for typed notifications whose data is a wide-string dictionary; anything
        /// else returns false with a null output.
        /// </summary>
        public static Boolean TryGetNotificationData(RT_ClientServerInterface.INotification aNotification, out Rt_EDMS.IEDMS_DictionaryWideString aNotificationData)
        {
            if (aNotification is RT_ClientServerInterface.ITypedNotification notification &&
                notification.GetNotificationData() != null &&
                notification.GetNotificationData() is Rt_EDMS.IEDMS_DictionaryWideString)
            {
                aNotificationData = notification.GetNotificationData() as Rt_EDMS.IEDMS_DictionaryWideString;
                return true;
            }

            aNotificationData = null;
            return false;
        }

        /// <summary>
        /// Adapts the vault's async callback interface: HandleResult forwards to DoHandleResult,
        /// which each subclass implements.
        /// </summary>
        public abstract class TEDM_AbstractCallbackWrapper : Rt_EDMS.IEDM_AsyncCallback
        {
            public void HandleResult(Rt_EDMS.IEDM_AsyncResult aResult)
            {
                DoHandleResult(aResult);
            }

            protected abstract void DoHandleResult(Rt_EDMS.IEDM_AsyncResult aResult);
        }

        /// <summary>Wrapper for <c>Rt_Edms.IEDM_AsyncCallback</c> to invoke an action on complete</summary>
        public class TEDM_CallbackLambdaWrapper : TEDM_AbstractCallbackWrapper
        {
            /// <summary>
            /// May be null; results are then received and dropped.
            /// </summary>
            private TEDM_AsyncCallbackLambda fCallbackLambda;

            protected override void DoHandleResult(Rt_EDMS.IEDM_AsyncResult aResult)
            {
                fCallbackLambda?.Invoke(aResult);
            }

            public TEDM_CallbackLambdaWrapper(TEDM_AsyncCallbackLambda aLambda)
                => fCallbackLambda = aLambda;
        }

        /// <summary>
        /// Signature of the code run when an async vault call completes.
        /// </summary>
        public delegate void TEDM_AsyncCallbackLambda(Rt_EDMS.IEDM_AsyncResult aResult);

        /// <summary>Wrap given lambda <c>Rt_Edms.IEDM_AsyncCallback</c></summary>
        /// <param name="aCallbackLambda">Delegate with callback code</param>
        public static Rt_EDMS.IEDM_AsyncCallback EDM_Callback_2(TEDM_AsyncCallbackLambda aCallbackLambda)
            => new TEDM_CallbackLambdaWrapper(aCallbackLambda);

        /// <summary>
        /// Prefers an existing folder of the matching folder type. If none is found, it falls back
        /// to the default path, which may create folders.
        /// </summary>
        public static Rt_EDMS.IULB_Folder GetExistingOrDefaultVaultFolder(Rt_EDMS.IEDMS_Vault aVault,
                                                                          string aContentTypeGUID)
        {
            var rc = GetExistingVaultFolder(aVault, aContentTypeGUID);
            if ( rc == null )
                rc = GetDefaultVaultFolder(aVault, aContentTypeGUID);

            return rc;
        }

        /// <summary>
        /// Maps the content type to a folder type GUID and looks up an existing folder of that
        /// type; an unmapped content type passes an empty folder type GUID to the lookup.
        /// </summary>
        public static Rt_EDMS.IULB_Folder GetExistingVaultFolder(Rt_EDMS.IEDMS_Vault aVault,
                                                                 string aContentTypeGUID)
        {
            var folderTypeGUID = GetFolderTypeGUIDFromContentTypeGUID(aContentTypeGUID);

            return GetFolderByTypeGUID(aVault, folderTypeGUID);
        }

        /// <summary>
        /// Returns null when the content type has no default path. Otherwise it resolves the path,
        /// from the server setting when allowed and from the built-in constant otherwise, then gets
        /// or creates each level. Only reuse blocks, schematic sheets and the two snippet types
        /// have default paths.
        /// </summary>
        public static Rt_EDMS.IULB_Folder GetDefaultVaultFolder(Rt_EDMS.IEDMS_Vault aVault,
                                                                string aContentTypeGUID,
                                                                Boolean aForceRefresh = false,
                                                                Boolean aUseServerSetting = true)
        {
            var folderName = GetDefaultVaultFolderPath(aContentTypeGUID, aUseServerSetting);

            if (String.IsNullOrEmpty(folderName))
            {
                return null;
            }

            var folderTypeGUID = GetFolderTypeGUIDFromContentTypeGUID(aContentTypeGUID);

            return GetOrCreateFolderByPath(aVault, folderName, folderTypeGUID, aForceRefresh);
        }

        /// <summary>
        /// Fixed table from content type GUID to folder type GUID, checked in order with
        /// GUIDsEqual; the first match wins. An unmatched GUID returns an empty string, for which
        /// GetOrCreateFolderByPath uses the same fixed folder type as intermediate levels.
        /// </summary>
        public static string GetFolderTypeGUIDFromContentTypeGUID(string aContentTypeGUID)
        {
            if (RtEdmsUtils.GUIDsEqual(aContentTypeGUID, RtEdmsUtils.Consts.ContentTypeGUIDSymbol))
                return "CA9FB298-E317-11DF-B822-12313F0024A2";

            if (RtEdmsUtils.GUIDsEqual(aContentTypeGUID, RtEdmsUtils.Consts.ContentTypeGUIDPcbComponent))
                return "CA868FAC-E317-11DF-B822-12313F0024A2";

            if (RtEdmsUtils.GUIDsEqual(aContentTypeGUID, RtEdmsUtils.Consts.ContentTypeGUIDComponent))
                return "89B6B381-D64E-456E-BF2A-E08CBB186A84";

            if (RtEdmsUtils.GUIDsEqual(aContentTypeGUID, RtEdmsUtils.Consts.ContentTypeGUIDSimulationModel))
                return "6F88FE8D-EA44-4A12-AA14-209931C6EBA9";

            if (RtEdmsUtils.GUIDsEqual(aContentTypeGUID, RtEdmsUtils.Consts.ContentTypeGUIDSiModel))
                return "7FFB4DB7-A659-417F-9A9A-C891A66ED2E7";

            if (RtEdmsUtils.GUIDsEqual(aContentTypeGUID, RtEdmsUtils.Consts.ContentTypeGUIDPcb3dModel))
                return "D303C308-11E5-4715-99D7-63E35EC6FC7C";

            if (RtEdmsUtils.GUIDsEqual(aContentTypeGUID, "22AFAE5D-12E4-405D-961A-3DA3FF583CE5"))
                return "2FF40DA4-E308-4479-BA13-F7FC32A2D1A6";

            if (RtEdmsUtils.GUIDsEqual(aContentTypeGUID, "8E7A549E-ADFD-4E7C-A840-22A95816A5CC"))
                return "3F62D9CE-2B7D-4DCD-85FA-78D729F6AA57";

            if (RtEdmsUtils.GUIDsEqual(aContentTypeGUID, RtEdmsUtils.Consts.ContentTypeGUIDOutputjob))
                return "2543D354-6DAF-4B5C-9FB9-4641B18D5AD9";

            if (RtEdmsUtils.GUIDsEqual(aContentTypeGUID, RtEdmsUtils.Consts.ContentTypeGUIDPartChoiceList))
                return "95E7C9F8-B229-4C31-8E28-17A1541634FC";

            if (RtEdmsUtils.GUIDsEqual(aContentTypeGUID, RtEdmsUtils.Consts.ContentTypeGUIDRichText))
                return "7AE2E591-6AED-418D-9804-B05B05AB15EB";

            if (RtEdmsUtils.GUIDsEqual(aContentTypeGUID, RtEdmsUtils.Consts.ContentTypeGUIDPreferences))
                return "7617B559-57AF-408F-B3CD-C79971E45EFF";

            if (RtEdmsUtils.GUIDsEqual(aContentTypeGUID, RtEdmsUtils.Consts.ContentTypeGUID3dModel))
                return "84554CF2-0163-42A3-8BDF-8DEB5A952913";

            if (RtEdmsUtils.GUIDsEqual(aContentTypeGUID, RtEdmsUtils.Consts.ContentTypeGUIDBinaryFile))
                return "EF23E378-FE60-467B-B44C-59B0416A2059";

            if (RtEdmsUtils.GUIDsEqual(aContentTypeGUID, RtEdmsUtils.Consts.ContentTypeGUIDReuseBlock))
                return "96FDF5E0-D463-4C5C-916B-C2EC23EE8BF5";

            if (RtEdmsUtils.GUIDsEqual(aContentTypeGUID, RtEdmsUtils.Consts.ContentTypeGUIDSchematicSnippet))
                return "E9895FFE-4383-4C2F-ABB3-48FAAFB9060F";

            if (RtEdmsUtils.GUIDsEqual(aContentTypeGUID, RtEdmsUtils.Consts.ContentTypeGUIDPCBSnippet))
                return "0414662A-77E5-4CF0-972C-28ED4B824AB7";

            if (RtEdmsUtils.GUIDsEqual(aContentTypeGUID, RtEdmsUtils.Consts.ContentTypeGUIDScript))
                return "6882944C-14E2-4567-9632-CA496E0F46C6";

            if (RtEdmsUtils.GUIDsEqual(aContentTypeGUID, RtEdmsUtils.Consts.ContentTypeGUIDMelnotroLayerstack))
                return "FE0B1914-B24C-48AD-B1E4-959F05D93254";

            if (RtEdmsUtils.GUIDsEqual(aContentTypeGUID, RtEdmsUtils.Consts.ContentTypeGUIDBOMTemplate))
                return "F4AAB530-FDFE-4327-B7CD-2D8532F81E8D";

            if (RtEdmsUtils.GUIDsEqual(aContentTypeGUID, RtEdmsUtils.Consts.ContentTypeGUIDDatasheet))
                return "3893BDB4-A89C-477A-B5BB-D4D52E424DF1";

            if (RtEdmsUtils.GUIDsEqual(aContentTypeGUID, RtEdmsUtils.Consts.ContentTypeGUIDDraftsmanDocumentTemplate))
                return "AF814A4D-BFB7-4C2E-ABD5-479EF0A03DDC";

            if (RtEdmsUtils.GUIDsEqual(aContentTypeGUID, RtEdmsUtils.Consts.ContentTypeGUIDProjectTemplate))
                return "F1BC5252-E4AD-481A-81D8-18F3169E9C4A";

            if (RtEdmsUtils.GUIDsEqual(aContentTypeGUID, RtEdmsUtils.Consts.ContentTypeGUIDProject))
                return "7676A6A2-E325-4EA2-A627-200B29ED7DB5";

            if (RtEdmsUtils.GUIDsEqual(aContentTypeGUID, RtEdmsUtils.Consts.ContentTypeGUIDComponentTemplate))
                return "CB449B31-5EA7-460D-BA8D-03E27DE04F84";

            if (RtEdmsUtils.GUIDsEqual(aContentTypeGUID, "33763347-FD5F-4FB1-9020-5DE59F2B6441"))
                return "1617A8B0-BFB2-47D8-883A-A0C88D038587";

            if (RtEdmsUtils.GUIDsEqual(aContentTypeGUID, "DC69385D-F6CD-45A3-B0D5-2907A7CC5F5A"))
                return "CAF47F35-65A6-4183-BDB8-9CA6E5B617FF";

            if (RtEdmsUtils.GUIDsEqual(aContentTypeGUID, RtEdmsUtils.Consts.ContentTypeGUIDSchematicSheet))
                return "14F7EA81-A709-46CE-A26B-750842B63CF0";

            return String.Empty;
        }

        /// <summary>
        /// Resolves a default folder path: the server setting first when aUseServerSetting is true,
        /// then the built-in constant if that is empty. For example, a schematic sheet has no
        /// setting name and so always gets the built-in Managed Sheets path, and a server value
        /// "A/B" becomes "A\B".
        /// </summary>
        public static string GetDefaultVaultFolderPath(string aContentTypeGUID, Boolean aUseServerSetting = true)
        {
            // Only reuse blocks and the two snippet types have a server setting; any other content
            // type skips the server.
            string GetSettingName(string aContentTypeGUID1)
            {
                if (DXP.StringUtils.SameText(aContentTypeGUID1, RtEdmsUtils.Consts.ContentTypeGUIDReuseBlock))
                {
                    return RtEdmsUtils.Consts.SettingNameReuseBlocksReleaseTargetPath;
                }

                if (DXP.StringUtils.SameText(aContentTypeGUID1, RtEdmsUtils.Consts.ContentTypeGUIDSchematicSnippet))
                {
                    return RtEdmsUtils.Consts.SettingNameSnippetsSchematicReleaseTargetPath;
                }

                if (DXP.StringUtils.SameText(aContentTypeGUID1, RtEdmsUtils.Consts.ContentTypeGUIDPCBSnippet))
                {
                    return RtEdmsUtils.Consts.SettingNameSnippetsPCBReleaseTargetPath;
                }

                return String.Empty;
            }

            string GetDefaultPath(string aContentTypeGUID1)
            {
                if (DXP.StringUtils.SameText(aContentTypeGUID1, RtEdmsUtils.Consts.ContentTypeGUIDReuseBlock))
                {
                    return RtEdmsUtils.Consts.DefaultVaultFolderPathReuseBlocks;
                }

                if (DXP.StringUtils.SameText(aContentTypeGUID1, RtEdmsUtils.Consts.ContentTypeGUIDSchematicSheet))
                {
                    return RtEdmsUtils.Consts.DefaultVaultFolderPathManagedSheets;
                }

                if (DXP.StringUtils.SameText(aContentTypeGUID1, RtEdmsUtils.Consts.ContentTypeGUIDSchematicSnippet))
                {
                    return RtEdmsUtils.Consts.DefaultVaultFolderPathSnippetsSchematic;
                }

                if (DXP.StringUtils.SameText(aContentTypeGUID1, RtEdmsUtils.Consts.ContentTypeGUIDPCBSnippet))
                {
                    return RtEdmsUtils.Consts.DefaultVaultFolderPathSnippetsPCB;
                }

                return String.Empty;
            }

            string GetDefaultPathFromServer(string aContentTypeGUID1)
            {
                string getSettingName = GetSettingName(aContentTypeGUID1);

                if (string.IsNullOrEmpty(getSettingName))
                {
                    return string.Empty;
                }

                // A missing settings service or a failed read shows an error dialog and falls back
                // to the built-in path.
                var settingsService = DXP.Edms.GetDxpServerManager().GetSettingsService();
                if (settingsService == null)
                {
                    DXP.Utils.ShowError("Settings service is not available", "");
                    return string.Empty;
                }

                if (!settingsService.GetSetting(getSettingName, out var value, out var errorDescription))
                {
                    errorDescription = "Cannot read entity default folder path: " + errorDescription;
                    DXP.Utils.ShowError(errorDescription, "");
                    return string.Empty;
                }

                // Slashes are converted to backslashes because GetOrCreateFolderByPath splits on
                // '\' only.
                return value.Replace("/", "\\");
            }

            var rv = string.Empty;
            if (aUseServerSetting)
            {
                rv = GetDefaultPathFromServer(aContentTypeGUID);
            }

            if (String.IsNullOrEmpty(rv))
            {
                rv = GetDefaultPath(aContentTypeGUID);
            }

            return rv;
        }

        /// <summary>
        /// Walks a backslash-separated path from the top, getting or creating each level under the
        /// previous one's GUID. Intermediate levels get a fixed generic folder type GUID; only the
        /// last level gets aFolderTypeGUID, unless it is empty. Returns null if any level fails,
        /// and levels already created stay in the vault. E.g. "A\B\C" visits A, then B under A, and
        /// returns C.
        /// </summary>
        public static Rt_EDMS.IULB_Folder GetOrCreateFolderByPath(Rt_EDMS.IEDMS_Vault aVault,
                                                                  string aFolderPath,
                                                                  string aFolderTypeGUID,
                                                                  Boolean aForceRefresh = false)
        {
            if (aVault == null || String.IsNullOrEmpty(aFolderPath))
            {
                return null;
            }

            Rt_EDMS.IULB_Folder folder = null;
            // The first level is looked up with an empty parent GUID, the same default
            // GetOrCreateFolderByName uses.
            var parentFolderGUID = String.Empty;
            var folders = aFolderPath.Split('\\');

            for (int i = 0, l = folders.Length; i < l; i++)
            {
                var folderType = i == (folders.Length - 1) && !String.IsNullOrEmpty(aFolderTypeGUID)
                                 ? aFolderTypeGUID
                                 : "28E8A24F-56A4-4384-93B1-BEC0FB2687AD";

                // Each level's GUID becomes the parent for the next one, so the order of the split
                // parts decides the nesting.
                folder = GetOrCreateFolderByName(aVault, folders[i], folderType, parentFolderGUID, aForceRefresh);
                if (folder == null)
                {
                    return null;
                }

                parentFolderGUID = folder.GetGUID();
            }

            return folder;
        }

        /// <summary>
        /// Looks up a folder by name under the parent, passing aForceRefresh to the vault, and
        /// creates it only if the lookup returns null.
        /// </summary>
        public static Rt_EDMS.IULB_Folder GetOrCreateFolderByName(Rt_EDMS.IEDMS_Vault aVault,
                                                                  String aName,
                                                                  String aFolderTypeGUID,
                                                                  String aParentFolderGUID = "",
                                                                  Boolean aForceRefresh = false)
        {
            var folder = aVault.FolderByHRIDExt(aName, aParentFolderGUID, aForceRefresh);

            if (folder == null)
            {
                folder = CreateFolderByName(aVault, aName, aFolderTypeGUID, aParentFolderGUID);
            }

            return folder;
        }

        /// <summary>
        /// Creates one folder with a synchronous edit call using CEDMSFlagsEditAndRefreshSync. On
        /// failure, HandleFirstEditResult shows an error dialog (not silent) and null is returned.
        /// </summary>
        public static Rt_EDMS.IULB_Folder CreateFolderByName(Rt_EDMS.IEDMS_Vault aVault,
                                                             String aName,
                                                             String aFolderTypeGUID,
                                                             String aParentFolderGUID = "")
        {
            var newFolder = aVault.CreateFolder();
            newFolder.SetHRID(aName);
            newFolder.SetParentFolderGUID(aParentFolderGUID);
            newFolder.SetFolderTypeGUID(aFolderTypeGUID);

            var results = aVault.AddFolders(EDM_ToList(newFolder), CEDMSFlagsEditAndRefreshSync, null, null);

            if (HandleFirstEditResult(results))
            {
                return results.GetFirstFolder();
            }

            return null;
        }

        /// Common flags, used for syncronous async operations. Contains:<ul>
        /// <li>ECreateCredentials - creates Entity Credentials (ULB, for client interfaces)
        /// <li>EEditData - edit flag (ULB)
        /// <li>ERefreshCache - refresh client file cache for edit operations  (File Cache)</ul>
        /// <para>Use this flag only for sync-mode edit calls (e.g.<c>IEDMS_Vault.AddArtifacts</c>)</para>
        public static readonly Rt_EDMS.TEDMS_VaultFlags CEDMSFlagsEditAndRefreshSync = new Rt_EDMS.TEDMS_VaultFlags( Rt_EDMS.TEDMS_VaultFlag.ECreateCredentials, 
                                                                                                                    Rt_EDMS.TEDMS_VaultFlag.EEditData,
                                                                                                                    Rt_EDMS.TEDMS_VaultFlag.ERefreshCache );

        /// <summary>
        /// Uses the batch result's success flag and first error message when both the call and its
        /// result exist; otherwise the whole call object goes to the general HandleVaultResult.
        /// </summary>
        public static Boolean HandleFirstEditResult(Rt_EDMS.IEDM_AsyncBasicResult aResult,
                                                    String aDescription = "")
        {
            if (aResult != null && aResult.GetResult() != null)
            {
                return HandleVaultResult(aResult.GetResult().GetSuccess(), aResult.GetResult().GetFirstErrorMessage(), aDescription);
            }

            return HandleVaultResult(aResult, aDescription);
        }
        
        /// <summary>
        /// Depth-first, pre-order search for the first active folder of the given type, comparing
        /// types with SameText. An inactive folder hides its whole subtree, including any active
        /// matches below it.
        /// </summary>
        private static Rt_EDMS.IULB_Folder FindActiveFolderByTypeGUID(Rt_EDMS.IULB_Folder aFolder, string aFolderTypeGUID)
        {
            if (!aFolder.GetIsActive())
                return null;

            if (DXP.StringUtils.SameText(aFolder.GetFolderTypeGUID(), aFolderTypeGUID))
                return aFolder;

            for (int i = 0, l = aFolder.GetSubFolderCount(); i < l; i++)
            {
                var folder = FindActiveFolderByTypeGUID(aFolder.GetSubFolder(i), aFolderTypeGUID);
                if (folder != null)
                    return folder;
            }

            return null;
        }

        /// <summary>
        /// Native factory signature: strings are passed as BSTRs, the manager comes back as an
        /// interface, and the Int32 return is a status code checked by
        /// RaiseSafecallExceptionIfFailed.
        /// </summary>
        private delegate Int32 TCreateEDMS_DiscoveryServiceManager(
        [MarshalAs(UnmanagedType.BStr)] String aUrl,
        [MarshalAs(UnmanagedType.BStr)] String aProductName,
        [MarshalAs(UnmanagedType.Interface)] out Rt_EDMS.IEDMS_DiscoveryServiceManager result);
    }
}
