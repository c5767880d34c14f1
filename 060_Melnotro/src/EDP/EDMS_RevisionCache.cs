/*
 * Resolves a vault item revision, given vault and revision GUIDs, to a local document path. When a
 * valid project file is given, the revision's released files are copied from the vault file cache
 * into a folder beside the project, Managed\<kind>\<revisionGUID>, and the first matching file
 * there is returned. The kind folder comes from the file extension. Otherwise the file is looked
 * up directly in the vault cache, in online or offline mode. Every managed path is built by the
 * same chain (GetManagedFolderForRevision over GetManagedDocumentBasePathForProjectPath over
 * GetManagedDocumentLocalFolderName), so the copy, the presence check, the lookup and
 * IsProjectManagedDocumentsPath all agree on where files live.
 */
using System;
using System.IO;

using DXP;

using Melnotro.Dxp.Classes;

using Rt_EDMS;

namespace EDP
{
    public static class EDMS_RevisionCache
    {

        /// <summary>
        /// Folder names under the project directory: Managed is the root, and Sheets or OutputJobs
        /// is picked per extension by GetManagedDocumentLocalFolderName.
        /// </summary>
        const string ItemsFolderManaged = "Managed";
        const string ItemsFolderSheets = "Sheets";
        const string ItemsFolderOutputjobs = "OutputJobs";

        /// <summary>
        /// Returns a full path, or an empty string when either GUID is empty or no file is found.
        /// An empty extension defaults to schdoc, so both the managed folder and the file search
        /// then target that extension.
        /// </summary>
        public static string GetDocumentRevisionFromGUIDs(string aVaultGUID, string aRevisionGUID, string aProjectPath, string aFileExt = "")
        {
            string filePath = string.Empty;
            if (string.IsNullOrEmpty(aVaultGUID))
                return filePath;
            if (string.IsNullOrEmpty(aRevisionGUID))
                return filePath;
            if (string.IsNullOrEmpty(aFileExt))
                aFileExt = "schdoc";

            if (IsProjectPathValid(aProjectPath))
            {
                // Copy only when the managed folder is missing or empty. The second check is
                // needed because the copy can fail and remove its folder, and the GUID overload
                // returns false without copying when the vault or revision can't be resolved.
                if (!RevisionInProject(aRevisionGUID, aProjectPath, aFileExt))
                    CopyRevisionFromVaultCacheToProject(aVaultGUID, aRevisionGUID, aProjectPath, aFileExt);
                if (RevisionInProject(aRevisionGUID, aProjectPath, aFileExt))
                    filePath = GetFirstFileForRevision(aRevisionGUID, aProjectPath, aFileExt);
            }
            else
                filePath = GetRevisionDocumentFromVaultCache(aVaultGUID, aRevisionGUID, aFileExt);
            return filePath;
        }
        
        private static bool IsProjectPathValid(string aProjectPath)
        {
            return !string.IsNullOrEmpty(aProjectPath)
                && !StringUtils.SameText(aProjectPath, "Free Documents")
                && System.IO.File.Exists(aProjectPath);
        }

        /// <summary>
        /// A revision counts as present only when its managed folder exists and GetFolderFiles
        /// lists at least one file in it. An existing but empty folder reports false, which leads
        /// GetDocumentRevisionFromGUIDs to copy again.
        /// </summary>
        public static bool RevisionInProject(string aRevisionGUID, string aProjectPath, string aFileExt)
        {
            string managedFolder = EDMS_RevisionCache.GetManagedFolderForRevision(
                                                      aRevisionGUID,
                                                      aProjectPath,
                                                      aFileExt);
            if (!System.IO.Directory.Exists(managedFolder))
                return false;
            if (DXP.RtUtils.GetFolderFiles(managedFolder).Length == 0)
                return false;
            return true;
        }

        /// <summary>
        /// Example: if the project file's directory is C:\P and the extension maps to Sheets,
        /// revision GUID abc gives C:\P\Managed\Sheets\abc.
        /// </summary>
        public static string GetManagedFolderForRevision(string aRevisionGUID, string aProjectPath, string aFileExt)
        {
            string baseFolder = GetManagedDocumentBasePathForProjectPath(aProjectPath, aFileExt);
            return Path.Combine(baseFolder, aRevisionGUID);
        }

        private static string GetManagedDocumentBasePathForProjectPath(string aProjectPath, string aFileExt)
        {
            string localFolderName = GetManagedDocumentLocalFolderName(aFileExt);
            // When the extension matches neither kind, the local folder name is empty and
            // Path.Combine ignores it, so the base path is the Managed folder itself.
            return Path.Combine(DXP.RtUtils.GetDirectoryName(aProjectPath), ItemsFolderManaged, localFolderName);
        }

        /// <summary>
        /// Copies every released file of the revision from the vault file cache into the revision's
        /// managed folder. Returns true only if each copied file exists afterwards. A null vault or
        /// revision, a failed cache lookup or a missing cache directory returns false before
        /// anything is created.
        /// </summary>
        public static bool CopyRevisionFromVaultCacheToProject(IEDMS_Vault aVault,
                                                               IULB_ItemRevision aRevision,
                                                               string aProjectPath,
                                                               string aFileExt)
        {
            bool result = false;
            if (aVault == null)
                return result;
            if (aRevision == null)
                return result;
            string managedFolder = GetManagedFolderForRevision(
                                       aRevision.GetGUID(),
                                       aProjectPath,
                                       aFileExt);
            IEDM_FileResult fileResult = Utils.GetEDMS_VaultFileCache().GetItemRevisionCachedFilesPath(
                                             aVault,
                                             aRevision,
                                             TULB_ReleasedFileType.eReleasedFileType_Released);
            if (!fileResult.GetSuccess())
                return result;
            string cachePath = fileResult.GetFilePath();
            if (!System.IO.Directory.Exists(cachePath))
                return result;
            TStringList fileList = new TStringList();

            // Collects files recursively, skipping subfolders that ValidFolderToSearch rejects.
            // Files from all levels end up in one flat list.
            void FindOnPath(string aPath)
            {
                foreach (string fileName in DXP.RtUtils.GetFolderFiles(aPath, "*.*"))
                {
                    fileList.Add(fileName);
                }
                foreach (string subFolder in DXP.RtUtils.GetFolderSubFolders(aPath))
                {
                    if (ValidFolderToSearch(Path.GetFileName(subFolder)))
                        FindOnPath(subFolder);
                }
            }

            try
            {
                FindOnPath(cachePath);
                if (fileList.Count > 0)
                {
                    // The folder is created only when there is something to copy. With an empty
                    // list, result stays false.
                    System.IO.Directory.CreateDirectory(managedFolder);
                    if (!System.IO.Directory.Exists(managedFolder))
                        return result;
                    result = true;
                    for (int i = 0, count = fileList.Count; i < count; i++)
                    {
                        string vaultFile = fileList[i];
                        // Files are copied flat by name, so a file from a subfolder lands directly
                        // in the managed folder. Because overwrite is on, a later file with the
                        // same name replaces an earlier one.
                        string projectFile = Path.Combine(managedFolder, Path.GetFileName(vaultFile));
                        System.IO.File.Copy(vaultFile, projectFile, true);
                        if (!System.IO.File.Exists(projectFile))
                            result = false;
                    }
                }
            }
            catch
            {
                // Marking failure before rethrowing makes the finally block remove the partly
                // filled folder.
                result = false;
                throw;
            }
            finally
            {
                fileList = null;
                // On failure the managed folder is deleted with its contents, so RevisionInProject
                // won't see a partly copied revision. This also happens when the cache held no
                // files, and in that case a folder that already existed before the call is removed
                // too.
                if (!result)
                {
                    if (System.IO.Directory.Exists(managedFolder))
                        System.IO.Directory.Delete(managedFolder, true);
                }
            }
            return result;
        }

        /// <summary>
        /// Both GUIDs are resolved first; the &amp;&amp; short-circuit means no copy is tried when
        /// either lookup fails.
        /// </summary>
        public static bool CopyRevisionFromVaultCacheToProject(string aVaultGUID,
                                                               string aRevisionGUID,
                                                               string aProjectPath,
                                                               string aFileExt)
        {
            IEDMS_Vault vault = null;
            IULB_ItemRevision revision = null;
            return GetVaultAndRevisionFromGUIDs(aVaultGUID, aRevisionGUID, ref vault, ref revision)
               && CopyRevisionFromVaultCacheToProject(vault, revision, aProjectPath, aFileExt);
        }

        /// <summary>
        /// Unlike RevisionInProject, this search covers subfolders and filters by the extension as
        /// a suffix pattern, e.g. *schdoc. The first entry GetFolderFiles returns is used, so with
        /// several matches the order of that listing decides.
        /// </summary>
        public static string GetFirstFileForRevision(string aRevisionGUID, string aProjectPath, string aFileExt)
        {
            string managedFolder = EDMS_RevisionCache.GetManagedFolderForRevision(
                                                      aRevisionGUID,
                                                      aProjectPath,
                                                      aFileExt);
            if (!System.IO.Directory.Exists(managedFolder))
                return string.Empty;
            string[] fileList = DXP.RtUtils.GetFolderFiles(managedFolder, "*" + aFileExt, SearchOption.AllDirectories);
            if (fileList.Length > 0)
                return fileList[0];
            return string.Empty;
        }

        /// <summary>
        /// Finds the first cached released file of the revision with the given extension, without
        /// copying it anywhere, and returns an empty string on any lookup failure. The extension is
        /// passed on unchanged, so here an empty value is not replaced by schdoc.
        /// </summary>
        public static string GetRevisionDocumentFromVaultCache(string aVaultGUID, string aRevisionGUID, string aFileExt = "")
        {
            IEDM_FileResult fileResult;
            IEDMS_Vault vault = null;
            IULB_ItemRevision revision = null;
            string result = string.Empty;
            var sw = new System.Diagnostics.Stopwatch();
            try
            {
                sw.Start();
                // Offline mode works from the GUIDs alone, so no vault or revision objects are
                // resolved on that branch.
                if (!RtEdmsUtils.IsOfflineVaultMode(aVaultGUID))
                {
                    if (!GetVaultAndRevisionFromGUIDs(aVaultGUID, aRevisionGUID, ref vault, ref revision))
                        return result;
                    fileResult = Utils.GetEDMS_VaultFileCache().GetItemRevisionCachedFilesPath(
                                     vault,
                                     revision,
                                     TULB_ReleasedFileType.eReleasedFileType_Released);
                    if (!fileResult.GetSuccess())
                        return result;
                    // The cache directory must exist before FindFirstFilePath is asked for a file
                    // in it.
                    if (!System.IO.Directory.Exists(fileResult.GetFilePath()))
                        return result;
                    fileResult = Utils.GetEDMS_VaultFileCache().FindFirstFilePath(
                                 vault,
                                 revision,
                                 TULB_ReleasedFileType.eReleasedFileType_Released,
                                 aFileExt);
                    if (fileResult.GetSuccess())
                        result = fileResult.GetFilePath();
                }
                else
                {
                    fileResult = Utils.GetEDMS_VaultFileCache().OfflineGetItemRevisionCachedFilesPath(
                                         aVaultGUID,
                                         aRevisionGUID,
                                         TULB_ReleasedFileType.eReleasedFileType_Released);
                    if (!fileResult.GetSuccess())
                        return result;
                    if (!System.IO.Directory.Exists(fileResult.GetFilePath()))
                        return result;
                    fileResult = Utils.GetEDMS_VaultFileCache().OfflineFindFirstFilePath(
                                     aVaultGUID,
                                     aRevisionGUID,
                                     TULB_ReleasedFileType.eReleasedFileType_Released,
                                     aFileExt);
                    if (fileResult.GetSuccess())
                        result = fileResult.GetFilePath();
                }
            }
            finally
            {
                // Timing is logged in finally, so early returns are traced as well.
                sw.Stop();
                Logger.Trace($"GetRevisionDocumentFromVaultCache = {sw.ElapsedMilliseconds} ms (RevisionGUID = {aRevisionGUID}; FileExt = \"{aFileExt}\")");
            }
            return result;
        }

        /// <summary>
        /// Starts from Sheets, but each helper call clears the ref value first. The result is
        /// Sheets when the extension matches the default for SCH, OutputJobs when it matches the
        /// default for OUTPUTJOB, and an empty string otherwise.
        /// </summary>
        private static string GetManagedDocumentLocalFolderName(string aFileExt)
        {
            string localFolderName;

            localFolderName = ItemsFolderSheets;
            if (GetManagedDocumentLocalFolderNameByExtension(aFileExt, "SCH", ItemsFolderSheets, ref localFolderName))
                return localFolderName;
            GetManagedDocumentLocalFolderNameByExtension(aFileExt, "OUTPUTJOB", ItemsFolderOutputjobs, ref localFolderName);
            return localFolderName;
        }

        /// <summary>
        /// The vault is assigned even when the revision lookup then fails, so callers must rely on
        /// the return value, not on a non-null vault.
        /// </summary>
        public static bool GetVaultAndRevisionFromGUIDs(string vaultGUID, string revisionGUID, ref IEDMS_Vault vault, ref IULB_ItemRevision revision)
        {
            vault = RtEdmsUtils.GetVaultByGUID(vaultGUID, false);
            if (vault == null)
                return false;
            revision = RtEdmsUtils.GetItemRevisionByGUID(vault, revisionGUID);
            if (revision == null)
                return false;
            return true;
        }

        /// <summary>
        /// Lists the cache subfolder names the copy doesn't descend into. Comparisons are exact and
        /// case-sensitive.
        /// </summary>
        private static bool ValidFolderToSearch(string folderName)
        {
            return !string.Equals(folderName, ".")
                && !string.Equals(folderName, "..")
                && !string.Equals(folderName, ".svn")
                && !string.Equals(folderName, "__Previews")
                && !string.Equals(folderName, "History");
        }

        private static bool GetManagedDocumentLocalFolderNameByExtension(string aFileExt,
                                                                           string aDocKind,
                                                                           string aLocalFolderName,
                                                                           ref string aResultLocalFolderName)
        {
            // Cleared on entry, so a failed match leaves an empty string rather than the caller's
            // previous value.
            aResultLocalFolderName = string.Empty;
            if (StringUtils.SameText(DXP.GlobalVars.ClientAPIAgile.GetDefaultExtensionForDocumentKind(aDocKind), aFileExt))
            {
                aResultLocalFolderName = aLocalFolderName;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tells whether a path lies under the managed base folder for its own extension's kind.
        /// Example: C:\P\Managed\Sheets\abc\x.SchDoc gives extension SchDoc. If that maps to
        /// Sheets, the base is C:\P\Managed\Sheets and the case-insensitive prefix test returns
        /// true.
        /// </summary>
        public static bool IsProjectManagedDocumentsPath(string aProjectPath, string aPathToTest)
        {
            string ext = Path.GetExtension(aPathToTest);
            // Path.GetExtension keeps the leading dot, which the kind lookup compares without. A
            // path with no extension gives an empty string and skips this.
            if (!string.IsNullOrEmpty(ext) && ext[0] == '.')
                ext = ext.Substring(1, ext.Length - 1);
            string basePath = GetManagedDocumentBasePathForProjectPath(aProjectPath, ext);
            return aPathToTest.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }
    }
}
