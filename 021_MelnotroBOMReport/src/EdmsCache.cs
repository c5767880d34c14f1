/*
 * Vault lookups that support template resolution: one finds a locally cached file for a given item
 * revision, the other finds the newest revision of an item. Each call builds its own
 * VaultHelperService and keeps no state between calls.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.DataHelpers;
using Rt_EDMS;
using System.IO;

#nullable enable

namespace Melnotro.BOM.Report
{
    internal static class EdmsCache
    {
        /// <summary>
        /// Succeeds only when the revision exists, the cache reports a directory for its PDF-cached
        /// files that exists on disk, and a first file matching fileExt is found there; fileName is
        /// set only on success.
        /// </summary>
        public static bool TryGetRevisionDocumentFromVaultCache(string vaultGuid, string revisionGuid, out string fileName, string fileExt = "")
        {
            fileName = null;

            var dbHelper = new VaultHelperService();
            var revision = dbHelper.GetItemRevisionByGuid(vaultGuid, revisionGuid);

            if (revision == null)
            {
                return false;
            }

            var vault = dbHelper.GetVaultByGUID(vaultGuid);
            var cache = EDP.Utils.GetEDMS_VaultFileCache();
            var result = cache.GetItemRevisionCachedFilesPath(vault, revision, TULB_ReleasedFileType.ITEMREVFILETYPE_PDF_CACHED);

            if (!result.GetSuccess() || !Directory.Exists(result.GetFilePath()))
            {
                return false;
            }

            result = cache.FindFirstFilePath(vault, revision, TULB_ReleasedFileType.ITEMREVFILETYPE_PDF_CACHED, fileExt);

            if (!result.GetSuccess())
            {
                return false;
            }

            fileName = result.GetFilePath();

            return true;
        }

        /// <summary>
        /// When itemGuid is empty, the item is taken from the revision that revisionGuid names, so
        /// either GUID can identify the item. An empty vault GUID, or both GUIDs empty, returns
        /// false without a lookup.
        /// </summary>
        public static bool TryGetLatestRevision(string vaultGuid, string itemGuid, string revisionGuid, out IULB_ItemRevision? revision)
        {
            revision = null;

            if (string.IsNullOrEmpty(vaultGuid))
            {
                return false;
            }

            var dbHelper = new VaultHelperService();

            if (string.IsNullOrEmpty(itemGuid))
            {
                if (string.IsNullOrEmpty(revisionGuid))
                {
                    return false;
                }

                var referencingRevision = dbHelper.GetItemRevisionByGuid(vaultGuid, revisionGuid);

                if (referencingRevision == null)
                {
                    return false;
                }

                itemGuid = referencingRevision.GetItemGUID();
            }

            revision = dbHelper.GetLatestItemRevisionByItemGuid(vaultGuid, itemGuid);

            return revision != null;
        }
    }
}
