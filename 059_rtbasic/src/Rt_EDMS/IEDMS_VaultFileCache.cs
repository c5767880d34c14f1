/*
 * Declares the lookups into the local cache of vault files. Paths of a revision's cached files are
 * found either from vault and revision objects or from their GUID strings alone. Two further
 * requests fetch a revision's files into the cache through the usual callback and context pair.
 * The path lookups answer at once with an IEDM_FileResult, while the two fetch requests answer
 * with an IEDM_AsyncFileResult. Being IUnknown-based, the interface's member order is the vtable a
 * native implementation must match.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The client cache of files downloaded from vaults.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_VaultFileCache
    {
        /// <summary>
        /// Returns the cached files of one released file type for a revision; FindFirstFilePath
        /// narrows this to one file by extension.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_FileResult GetItemRevisionCachedFilesPath([In, MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault, [In, MarshalAs(UnmanagedType.Interface)] IULB_ItemRevision argRevision, TULB_ReleasedFileType argFileType);
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_FileResult FindFirstFilePath([In, MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault, [In, MarshalAs(UnmanagedType.Interface)] IULB_ItemRevision argRevision, TULB_ReleasedFileType argFileType, [In, MarshalAs(UnmanagedType.BStr)] string argFileExt);
        /// <summary>
        /// The offline forms take only the vault and revision GUIDs, so a caller needs no live
        /// vault or revision object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_FileResult OfflineGetItemRevisionCachedFilesPath([In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.BStr)] string argRevisionGUID, TULB_ReleasedFileType argFileType);
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_FileResult OfflineFindFirstFilePath([In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.BStr)] string argRevisionGUID, TULB_ReleasedFileType argFileType, [In, MarshalAs(UnmanagedType.BStr)] string argFileExt);
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_AsyncFileResult GetCachedFilesForItemRevision([In, MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault, [In, MarshalAs(UnmanagedType.BStr)] string argRevisionGUID, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>
        /// Takes the whole revision and a download URL, where the plain form takes only the
        /// revision GUID.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_AsyncFileResult GetCachedFilesForItemRevisionEx([In, MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault, [In, MarshalAs(UnmanagedType.Interface)] IULB_ItemRevision argRevision, [In, MarshalAs(UnmanagedType.BStr)] string argDownloadURL, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>
        /// Keyed by the same two GUID strings as the offline lookups.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRevisionDirectoryExists([In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.BStr)] string argRevisionGUID);
        /// <summary>Whether the file is one the cache holds for editing a vault item (not a library of its own).</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsVaultEditCacheFile([In, MarshalAs(UnmanagedType.BStr)] string argFilePath);
        /// <summary>The folder the cache keeps the vaults' files under.</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCacheBasePath();
    }
}
