/*
 * Keeps numbered, optionally labelled backup copies of documents in a per-project history folder,
 * and can list, label, copy, delete, purge and restore them. Add compresses the document into a
 * single-entry zip named by MakeHistoryName. Every lookup lists the folder from
 * GetHistoryPathForFile and parses names back with SplitHistoryName, so those two methods must
 * stay in step. Labelled copies are made read-only, which keeps them out of purging and means
 * Delete needs argDelLabel to remove them. A nesting counter set by DisableLocalHistory turns the
 * changing operations into no-ops, and subclasses supply the project name, project folder and
 * current time.
 */
using RT_LocalHistory;
using System;
using System.Linq;
using System.IO.Compression;

namespace Melnotro.WorkspaceManager.DataModel;

using DXP;
using RT_Workspace;

internal abstract class AbstractLocalHistoryManager : ILocalHistoryManager
{
    /// <summary>
    /// Nesting depth of DisableLocalHistory calls. While it is above zero, Add, ApplyLabel, the
    /// copy, delete, purge and revert operations return without acting. The counter is neither
    /// clamped nor reset, so Disable and Enable calls must be paired.
    /// </summary>
    private int fDisableCount;
    private bool fAddAutoSaves;
    /// <summary>
    /// Repository root as set, possibly holding environment variables; GetGlobalRepositoryPath
    /// expands it on each read. When it is empty, each project keeps its history in a History
    /// folder beside the project.
    /// </summary>
    private string fGlobalRepositoryPath;
    /// <summary>
    /// Age threshold in whole days. An unlabelled version above 1 is purged only once it is older
    /// than this many days.
    /// </summary>
    private int fStartPurgingAfter;

    protected abstract string GetProjectName(string aFileName);
    protected abstract string GetProjectPath(string aFileName);
    protected abstract DateTime GetCurrentTime();

    public AbstractLocalHistoryManager()
    {
    }

    /// <summary>
    /// Returns the new version number. Returns -1 when history is disabled, the label is already
    /// used for this file, the folder cannot be made, the copy fails or anything throws.
    /// </summary>
    public int Add(string argFileName, string argLabel)
    {
        var vResult = -1;
        if (fDisableCount > 0) { return vResult; }

        try
        {
            // Make sure we don't create duplicate copies of the document for the same label
            if (!string.IsNullOrEmpty(argLabel) && !string.IsNullOrEmpty(FindFileForLabel(argFileName, argLabel)))
            {
                return vResult;
            }

            string vRepositoryPath = GetHistoryPathForFile(argFileName);
            // CreateDirectory does nothing if the folder already exists, so the Exists check only
            // catches a folder that could not be made.
            System.IO.Directory.CreateDirectory(vRepositoryPath);
            if (!System.IO.Directory.Exists(vRepositoryPath)) { return vResult; }

            // Versions continue after the highest existing version for this file, labelled or not.
            vResult = FindNextVersion(argFileName);
            // Example: a.Doc saved as version 5 with label Rel becomes a.~(5).#(Rel).Doc in the
            // history folder.
            string vNewFileName = System.IO.Path.Combine(vRepositoryPath, MakeHistoryName(System.IO.Path.GetFileName(argFileName), argLabel, vResult));

            // Always copy. There is no point in moving the current file in the history folder.
            //
            if (CopyFile(argFileName, vNewFileName, true, !string.IsNullOrEmpty(argLabel)))
            {
                // Purge runs only after a successful copy, so each save can also drop one old
                // version.
                Purge(argFileName);
                // When the source is itself a history zip, CopyFile extracted it instead of
                // compressing it, so the new copy is left unrenamed.
                if (!IsHistoryFile(argFileName))
                {
                    // Compress versions only
                    //
                    if (IsFileCompressed(vNewFileName))
                    {
                        // The compressed copy gets .Zip appended, e.g. a.~(5).Doc becomes
                        // a.~(5).Doc.Zip, which is the form IsHistoryFile expects.
                        System.IO.File.Move(vNewFileName, System.IO.Path.ChangeExtension(vNewFileName, System.IO.Path.GetExtension(vNewFileName) + ".Zip"));
                    }
                }
            }
            else
            {
                vResult = -1;
            }
        }
        catch
        {
            // Exceptions end up here as -1, for example the zip creation failing because the
            // target already exists.
            vResult = -1;
        }

        return vResult;
    }

    /// <summary>
    /// Relabels a stored version by renaming it while keeping its version number; an empty label
    /// removes the label. The read-only flag follows the label, so labelled versions are skipped by
    /// purging.
    /// </summary>
    public bool ApplyLabel(string argFileName, int argVersion, string argLabel)
    {
        var vResult = false;
        if (fDisableCount > 0) { return vResult; }

        string vHistoryFile = FindFileForVersion(argFileName, argVersion);
        if (string.IsNullOrEmpty(vHistoryFile)) { return vResult; }

        string vFileName = null, vLabel = null;
        int vVersion = 0;
        // SplitHistoryName strips .Zip from the parsed file name, so the suffix is added back
        // explicitly when building the new name.
        if (SplitHistoryName(System.IO.Path.GetFileName(vHistoryFile), ref vFileName, ref vLabel, ref vVersion))
        {
            string vNewHistoryFile = System.IO.Path.Combine(GetHistoryPathForFile(argFileName), MakeHistoryName(vFileName, argLabel, vVersion) + ".Zip");
            System.IO.File.Move(vHistoryFile, vNewHistoryFile);
            vResult = System.IO.File.Exists(vNewHistoryFile);
            if (vResult)
            {
                var attr = System.IO.File.GetAttributes(vNewHistoryFile);
                if (!string.IsNullOrEmpty(argLabel))
                {
                    // Change to read-only
                    System.IO.File.SetAttributes(vNewHistoryFile, attr | System.IO.FileAttributes.ReadOnly);
                }
                else
                {
                    // Change to writable
                    System.IO.File.SetAttributes(vNewHistoryFile, attr & ~System.IO.FileAttributes.ReadOnly);
                }
            }
        }

        return vResult;
    }

    /// <summary>
    /// Copies the version carrying the label to argDestName. CopyFile overwrites the destination
    /// and decompresses when the stored copy is a history zip.
    /// </summary>
    public bool CopyLabel(string argFileName, string argLabel, string argDestName)
    {
        if (fDisableCount > 0) { return false; }

        string vHistoryFile = FindFileForLabel(argFileName, argLabel);
        if (string.IsNullOrEmpty(vHistoryFile)) { return false; }

        string vSourceFileName = vHistoryFile,
               vDestFileName = argDestName;
        return CopyFile(vSourceFileName, vDestFileName, false, false);
    }

    public bool CopyVersion(string argFileName, int argVersion, string argDestName)
    {
        if (fDisableCount > 0) { return false; }

        string vHistoryFile = FindFileForVersion(argFileName, argVersion);
        if (string.IsNullOrEmpty(vHistoryFile)) { return false; }

        string vSourceFileName = vHistoryFile,
               vDestFileName;
        // A trailing .Zip on the destination is dropped, so out.Doc.Zip is written as out.Doc.
        if (DXP.StringUtils.SameText(System.IO.Path.GetExtension(argDestName), ".Zip"))
        {
            vDestFileName = System.IO.Path.ChangeExtension(argDestName, null);
        }
        else
        {
            vDestFileName = argDestName;
        }
        return CopyFile(vSourceFileName, vDestFileName, false, false);
    }

    /// <summary>
    /// Labelled versions are read-only, so argDelLabel must be true to clear the flag first, or
    /// File.Delete refuses the file. Returns whether the file is gone afterwards.
    /// </summary>
    public bool Delete(string argFileName, int argVersion, bool argDelLabel)
    {
        if (fDisableCount > 0) { return false; }

        string vHistoryFile = FindFileForVersion(argFileName, argVersion);
        if (string.IsNullOrEmpty(vHistoryFile)) { return false; }

        if (argDelLabel)
        {
            var attr = System.IO.File.GetAttributes(vHistoryFile);
            System.IO.File.SetAttributes(vHistoryFile, attr & ~System.IO.FileAttributes.ReadOnly);
        }
        System.IO.File.Delete(vHistoryFile);
        return !System.IO.File.Exists(vHistoryFile);
    }

    /// <summary>
    /// Calls nest: history resumes only after as many EnableLocalHistory calls as there were
    /// Disable calls.
    /// </summary>
    public void DisableLocalHistory()
    {
        ++fDisableCount;
    }

    public void EnableLocalHistory()
    {
        --fDisableCount;
    }

    public bool GetAddAutoSaves()
    {
        return fAddAutoSaves;
    }

    public string GetGlobalRepositoryPath()
    {
        // Expanded on every call, so environment variables in the stored path are resolved when
        // the path is used.
        return Melnotro.Dxp.Classes.SettingsUtils.GetExpandedEnvironmentPath(fGlobalRepositoryPath);
    }

    public string GetGlobalRepositoryPathNotExpanded()
    {
        return fGlobalRepositoryPath;
    }

    /// <summary>
    /// Collects every history file of the document with its version as the list object, sorts by
    /// ascending version and hands the list to DocumentHistory. Disabling history does not affect
    /// this method.
    /// </summary>
    public IDocumentBackups GetHistory(string argFileName)
    {
        var vList = new TStringList();
        GetHistoryForFile(argFileName, vList);
        vList.CustomSort(new TStringList.TStringListSortCompare(HistoryListSort));

        return new DocumentHistory(vList);
    }

    /// <summary>
    /// The base is the global repository plus the project name, or else the project folder's
    /// History subfolder. Below that base, the file's path relative to the project folder is
    /// mirrored.
    /// </summary>
    public string GetHistoryPathForFile(string argFileName)
    {
        string vResult;
        if (!string.IsNullOrEmpty(GetGlobalRepositoryPath()))
        {
            vResult = System.IO.Path.Combine(GetGlobalRepositoryPath(), GetProjectName(argFileName));
        }
        else
        {
            vResult = System.IO.Path.Combine(GetProjectPath(argFileName), "History");
        }

        // Example: for C:\P\Sub\a.Doc in project folder C:\P, the relative part is Sub\a.Doc, and
        // after the file name is dropped the result is base\Sub.
        string vFolder = PathCompat.GetRelativePath(RtUtils.GetDirectoryName(System.IO.Path.Combine(GetProjectPath(argFileName), GetProjectName(argFileName))), argFileName);
        // A relative path that climbs out with "..", keeps a drive colon or holds a doubled
        // backslash means the file lies outside the project folder. In that case a 16-digit hex
        // hash of the file's directory names the subfolder instead.
        if (vFolder.Contains("..") || vFolder.Contains(":") || vFolder.Contains(@"\\"))
        {
            vFolder = System.IO.Path.Combine(Core.DelphiServiceConcentrator.Instance.DelphiFunctions().HashLineInt(RtUtils.GetDirectoryName(argFileName), true, true).ToString("X16"), System.IO.Path.GetFileName(argFileName));
        }
        // GetDirectoryName drops the file name, so all documents of one folder share one history
        // folder.
        return RtUtils.GetDirectoryName(System.IO.Path.Combine(vResult, vFolder));
    }

    /// <summary>
    /// The outputs are reset first, so a name that does not parse yields null, null and 0 with a
    /// false result.
    /// </summary>
    public bool GetInfo(string argHistoryFileName, ref string argFileName, ref string argLabel, ref int argVersion)
    {
        argFileName = null;
        argLabel = null;
        argVersion = 0;
        return SplitHistoryName(System.IO.Path.GetFileName(argHistoryFileName), ref argFileName, ref argLabel, ref argVersion);
    }

    public int GetStartPurgingAfter()
    {
        return fStartPurgingAfter;
    }

    /// <summary>
    /// Deletes what GetFilesForPurge selects, which is at most one file per call.
    /// </summary>
    public void Purge(string argFileName)
    {
        if (fDisableCount > 0) { return; }

        var vFileNames = GetFilesForPurge(argFileName);
        for (var i = 0; i < vFileNames.Count; ++i)
        {
            System.IO.File.Delete(vFileNames[i]);
        }
    }

    public bool RevertToLabel(string argFileName, string argLabel)
    {
        return RevertToFile(argFileName, FindFileForLabel(argFileName, argLabel), argLabel);
    }

    public bool RevertToVer(string argFileName, int argVersion)
    {
        // The safety copy is labelled with the version number, e.g. Reverted to 3.
        return RevertToFile(argFileName, FindFileForVersion(argFileName, argVersion), argVersion.ToString());
    }

    public void SetAddAutoSaves(bool argValue)
    {
        fAddAutoSaves = argValue;
    }

    /// <summary>
    /// The raw value is kept. If its expanded folder cannot be created, the setting is cleared, so
    /// history falls back to the project's History folder.
    /// </summary>
    public void SetGlobalRepositoryPath(string argValue)
    {
        fGlobalRepositoryPath = argValue;
        if (string.IsNullOrEmpty(fGlobalRepositoryPath)) { return; }

        try
        {
            string vPath = Melnotro.Dxp.Classes.SettingsUtils.GetExpandedEnvironmentPath(fGlobalRepositoryPath);
            System.IO.Directory.CreateDirectory(vPath);
            if (!System.IO.Directory.Exists(vPath))
            {
                fGlobalRepositoryPath = string.Empty;
            }
        }
        catch (Exception)
        {
            // Clear invalid path
            // 
            fGlobalRepositoryPath = string.Empty;
        }
    }

    public void SetStartPurgingAfter(int argValue)
    {
        fStartPurgingAfter = argValue;
    }

    /// <summary>
    /// Scans the history folder and returns the first file whose parsed label matches by SameText
    /// and whose parsed name belongs to aFileName, or an empty string. When several files match,
    /// the folder listing order decides.
    /// </summary>
    private string FindFileForLabel(string aFileName, string aLabel)
    {
        var vFiles = RtUtils.GetFolderFiles(GetHistoryPathForFile(aFileName), "*.*");

        foreach (var historyFile in vFiles)
        {
            string vFileName = null;
            string vLabel = null;
            var vVersion = 0;
            if ((SplitHistoryName(System.IO.Path.GetFileName(historyFile), ref vFileName, ref vLabel, ref vVersion) == true) &&
                (DXP.StringUtils.SameText(aLabel, vLabel)) &&
                IsHistoryForFile(vFileName, aFileName))
            {
                return historyFile;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Example: with a.~(3).Doc.Zip and a.~(7).#(Rel).Doc.Zip present the result is 8; with no
    /// history it is 1.
    /// </summary>
    private int FindNextVersion(string aFileName)
    {
        var vResult = 1;

        var vHistoryFiles = RtUtils.GetFolderFiles(GetHistoryPathForFile(aFileName), "*.*");
        foreach (var historyFile in vHistoryFiles)
        {
            string vSourceFileName = null;
            string vLabel = null;
            var vVersion = 0;
            if ((SplitHistoryName(System.IO.Path.GetFileName(historyFile), ref vSourceFileName, ref vLabel, ref vVersion) == true) &&
                IsHistoryForFile(vSourceFileName, aFileName))
            {
                vResult = Math.Max(vResult, vVersion + 1);
            }
        }

        return vResult;
    }

    /// <summary>
    /// The version goes before the extension so the original extension stays last: a.Doc, 5 and Rel
    /// give a.~(5).#(Rel).Doc, and without a label a.~(5).Doc.
    /// </summary>
    private string MakeHistoryName(string aFileName, string aLabel, int aVersion)
    {
        if (!string.IsNullOrEmpty(aLabel))
        {
            return $"{System.IO.Path.ChangeExtension(aFileName, null)}.~({aVersion}).#({aLabel}){System.IO.Path.GetExtension(aFileName)}";
        }
        return $"{System.IO.Path.ChangeExtension(aFileName, null)}.~({aVersion}){System.IO.Path.GetExtension(aFileName)}";
    }

    /// <summary>
    /// A history-zip source is extracted into the target folder and moved onto the target. A plain
    /// source with aFailIfExists is compressed into a single-entry zip at the target. Any other
    /// source is copied over the target. Afterwards aReadOnly marks the target read-only.
    /// </summary>
    private bool CopyFile(string aExistingFileName, string aNewFileName, bool aFailIfExists, bool aReadOnly)
    {
        bool vResult = false;

        if (IsHistoryFile(aExistingFileName))
        {
            if (aFailIfExists && System.IO.File.Exists(aNewFileName)) { return vResult; }

            string vTempPath = RtUtils.GetDirectoryName(aNewFileName);
            // Remove existing file, so zip can overwrite it
            System.IO.File.Delete(System.IO.Path.Combine(vTempPath, System.IO.Path.GetFileName(aExistingFileName)));

            // Decompress file
            using (System.IO.Compression.ZipArchive vArchive = System.IO.Compression.ZipFile.OpenRead(aExistingFileName))
            {
                try
                {
                    // ExtractToDirectory throws when an entry's file already exists in the folder,
                    // and that failure becomes a false result.
                    vArchive.ExtractToDirectory(vTempPath);
                    vResult = true;
                }
                catch
                {
                    vResult = false;
                }
                if (!vResult) { return vResult; }

                // The uncompressed file should have the original file name, but can't be sure, so override that name in case it is different
                //
                string vSourceFileName;
                if (vArchive.Entries.Count > 0)
                {
                    // Only the first entry's name is used, so the archive is expected to hold a
                    // single file.
                    vSourceFileName = System.IO.Path.Combine(vTempPath, System.IO.Path.GetFileName(vArchive.Entries[0].FullName));
                }
                else
                {
                    vSourceFileName = System.IO.Path.Combine(vTempPath, System.IO.Path.GetFileName(aExistingFileName));
                }
                FileOwnership.MoveTempFile(vSourceFileName, aNewFileName);
            }
        }
        else
        {
            if (aFailIfExists)
            {
                // The source is first copied into the system temp folder under the target's name,
                // so the zip entry carries the history name rather than the document name.
                string vNewFileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetFileName(aNewFileName));
                System.IO.File.Copy(aExistingFileName, vNewFileName, true);
                vResult = System.IO.File.Exists(vNewFileName);
                if (!vResult) { return vResult; }

                DXP.Utils.StatusBarPushStatus();
                DXP.Utils.BeginHourGlass(DXP.CursorIndex.crHourGlass);
                try
                {
                    DXP.Utils.StatusBarSetState(2, "Compressing: " + aExistingFileName);
                    // Create mode fails when the target already exists, which is how aFailIfExists
                    // holds on this path; the exception goes to the caller.
                    using (System.IO.Compression.ZipArchive vCompressedArchive = System.IO.Compression.ZipFile.Open(aNewFileName, System.IO.Compression.ZipArchiveMode.Create))
                    {
                        // Entry has the file name of the original file
                        vCompressedArchive.CreateEntryFromFile(vNewFileName, System.IO.Path.GetFileName(vNewFileName));
                    }
                    System.IO.File.Delete(vNewFileName);
                }
                finally
                {
                    // The finally block restores the cursor and status bar even when compression
                    // throws.
                    DXP.Utils.EndHourGlass();
                    DXP.Utils.StatusBarPopStatus();
                }
            }
            else
            {
                // aFailIfExists is false on this path, so the copy always overwrites.
                System.IO.File.Copy(aExistingFileName, aNewFileName, !aFailIfExists);
                vResult = System.IO.File.Exists(aNewFileName);
            }
        }

        var attr = System.IO.File.GetAttributes(aNewFileName);
        if (aReadOnly)
        {
            // Labelled copies become read-only here, and GetFilesForPurge relies on that flag to
            // skip them.
            System.IO.File.SetAttributes(aNewFileName, attr | System.IO.FileAttributes.ReadOnly);
        }

        return vResult;
    }

    /// <summary>
    /// Check if file is compressed.
    /// </summary>
    private bool IsFileCompressed(string aFileName)
    {
        // A missing file, fewer than four bytes or any read error counts as not compressed.
        var vResult = System.IO.File.Exists(aFileName);
        if (!vResult) { return vResult; }

        try 
        {
            // FileShare.ReadWrite lets the check open a file that other handles still hold for
            // writing.
            using (System.IO.FileStream vFileStream = new System.IO.FileStream(aFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
            {
                // Done here, because without the using the resource cannot be removed, because it is still locked
                //
                vResult = false;
                byte[] vData = new byte[4];
                int vPos = vFileStream.Read(vData, 0, 4);
                if (vPos == 4)
                {
                    // BitConverter uses the machine byte order, so on little-endian hosts the
                    // first four bytes compare directly with the signature values below.
                    var vSig = BitConverter.ToUInt32(vData, 0);
                    // https://de.wikipedia.org/wiki/Dateiendung#Dateien_im_Zip-Format
                    // 0x04034b50 normal file
                    // 0x08074b50 file containing Data Descriptor
                    // 0x30304b50 archive of split file(s)
                    vResult = (vSig == 0x04034b50) || // Zip
                                (vSig == 0x08074b50) || // Zip (Data Descriptor)
                                (vSig == 0x30304b50);   // Zip split
                }
            }
        }
        catch 
        {
            return false;
        }

        return vResult;
    }

    private bool IsHistoryFile(string aFileName)
    {
        // Both the .Zip extension and a zip signature are required, so a plain file merely named
        // .Zip is copied as is.
        return DXP.StringUtils.SameText(System.IO.Path.GetExtension(aFileName), ".Zip") && IsFileCompressed(aFileName);
    }

    /// <summary>
    /// Returns the first history file of aFileName whose parsed version equals aVersion, or an
    /// empty string.
    /// </summary>
    private string FindFileForVersion(string aFileName, int aVersion)
    {
        var vFiles = RtUtils.GetFolderFiles(GetHistoryPathForFile(aFileName), "*.*");

        foreach (var historyFile in vFiles)
        {
            string vFileName = null,
                    vLabel = null;
            var vVersion = 0;
            if (SplitHistoryName(System.IO.Path.GetFileName(historyFile), ref vFileName, ref vLabel, ref vVersion) &&
                (vVersion == aVersion) && IsHistoryForFile(vFileName, aFileName))
            {

                return historyFile;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Example: a.~(5).#(Rel).Doc.Zip gives name a.Doc, version 5 and label Rel; a.~(5).Doc.Zip
    /// gives an empty label.
    /// </summary>
    private bool SplitHistoryName(string aHistoryFileName, ref string aFileName, ref string aLabel, ref int aVersion)
    {
        // Group 1 is the base name, group 2 the digits, group 4 the optional label, and group 5
        // the rest from the next dot, which holds the extension plus any .Zip.
        var vPattern = @"(.*)\.\~\(([0-9]*)\)(\.#\((.*)\))?(\..*)";
        var vRegEx = new System.Text.RegularExpressions.Regex(vPattern);
        var vMatch = vRegEx.Match(System.IO.Path.GetFileName(aHistoryFileName));
        if (vMatch.Success)
        {
            aFileName = vMatch.Groups[1].ToString() + vMatch.Groups[5].ToString();
            if (DXP.StringUtils.SameText(System.IO.Path.GetExtension(aFileName), ".Zip"))
            {
                aFileName = System.IO.Path.ChangeExtension(aFileName, null);
            }
            // Empty digits, as in a.~().Doc, leave the version at 0 because TryParse fails.
            int.TryParse(vMatch.Groups[2].ToString(), out aVersion);
            aLabel = vMatch.Groups[4].ToString();
            return true;
        }
        return false;
    }

    private void GetHistoryForFile(string aFileName, TStrings aHistory)
    {
        var vFiles = RtUtils.GetFolderFiles(GetHistoryPathForFile(aFileName), "*.*");

        foreach (var historyFile in vFiles)
        {
            string vSourceFileName = null,
                    vLabel = null;
            var vVersion = 0;
            if (SplitHistoryName(System.IO.Path.GetFileName(historyFile), ref vSourceFileName, ref vLabel, ref vVersion) &&
                    IsHistoryForFile(vSourceFileName, aFileName))
            {
                // The version is stored as each line's object so HistoryListSort can order by it.
                aHistory.AddObject(historyFile, vVersion);
            }
        }
    }

    private static int HistoryListSort(TStringList list, int index1, int index2)
    {
        // Orders by ascending version number.
        return (int)list.Objects[index1] - (int)list.Objects[index2];
    }

    /// <summary>
    /// A candidate belongs to aFileName, was written before now, has a version above 1 and is not
    /// read-only, so version 1 and labelled versions are always kept.
    /// </summary>
    private TStrings GetFilesForPurge(string aFileName)
    {
        var vResult = new TStringList();

        DateTime vCurrentTime = GetCurrentTime();

        var vFiles = RtUtils.GetFolderFiles(GetHistoryPathForFile(aFileName), "*.*");
        foreach (var historyFile in vFiles)
        {
            string vSourceFileName = null, vLabel = null;
            var vVersion = 0;
            if (SplitHistoryName(System.IO.Path.GetFileName(historyFile), ref vSourceFileName, ref vLabel, ref vVersion))
            {
                DateTime vModifiedTime = System.IO.File.GetLastWriteTime(historyFile);
                if (IsHistoryForFile(vSourceFileName, aFileName) &&
                    vModifiedTime < vCurrentTime &&
                    vVersion > 1 &&
                    !System.IO.File.GetAttributes(historyFile).HasFlag(System.IO.FileAttributes.ReadOnly))
                {
                    // TimeSpan.Days counts whole days. With fStartPurgingAfter at 7, a file 8 days
                    // 3 hours old goes, while one 7 days 23 hours old stays.
                    if ((vCurrentTime - vModifiedTime).Days > fStartPurgingAfter)
                    {
                        vResult.Add(historyFile);
                        // Returning on the first hit limits each purge to one file, picked in
                        // folder listing order.
                        return vResult;
                    }
                }
            }
        }
        return vResult;
    }

    /// <summary>
    /// Saves the current document as a new labelled version before overwriting it with the chosen
    /// history file, so the state before the revert can be restored. A failed save stops the
    /// revert.
    /// </summary>
    private bool RevertToFile(string aFileName, string aRevertToFileName, string aRevertLabelName)
    {
        if (fDisableCount > 0) { return false; }
        if (string.IsNullOrEmpty(aRevertToFileName)) { return false; }

        var vLabel = FindUniqueLabel(aFileName, "Reverted to " + aRevertLabelName);
        // Purging is held off while the current document is saved, so the version being reverted
        // to cannot be removed before it is copied.
        var vPurgeAfter = fStartPurgingAfter;
        fStartPurgingAfter = int.MaxValue;
        bool vResult;
        try
        {
            vResult = (Add(aFileName, vLabel) >= 0);
        }
        finally
        {
            // Restoring in finally puts the threshold back even if Add throws.
            fStartPurgingAfter = vPurgeAfter;
        }
        if (vResult)
        {
            // The copy overwrites the document, decompressing the history zip on the way.
            vResult = CopyFile(aRevertToFileName, aFileName, false, false);
        }

        return vResult;
    }

    /// <summary>
    /// Example: if Reverted to 3 exists, Reverted to 3 (1) is tried, then Reverted to 3 (2), and so
    /// on until no file carries the label.
    /// </summary>
    private string FindUniqueLabel(string aFileName, string aLabel)
    {
        var vResult = aLabel;
        int vCount = 0;

        while (!string.IsNullOrEmpty(FindFileForLabel(aFileName, vResult)))
        {
            ++vCount;
            vResult = $"{aLabel} ({vCount})";
        }

        return vResult;
    }

    /// <summary>
    /// Compares bare file names only, also accepting a parsed name that still ends in .Zip. Folders
    /// are not compared, because GetHistoryPathForFile already separates documents by location.
    /// </summary>
    private static bool IsHistoryForFile(string aFileName, string aSourceFileName)
    {
        string vFileName = System.IO.Path.GetFileName(aFileName);
        string vSourceFileName = System.IO.Path.GetFileName(aSourceFileName);
        return DXP.StringUtils.SameText(vFileName, vSourceFileName) ||
                DXP.StringUtils.SameText(vFileName, vSourceFileName + ".Zip");
    }
}
