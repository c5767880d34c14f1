/*
 * Vault helpers that check whether a vault is connected and build the local cache path for a
 * released item revision.
 */
using System.IO;
using EDP;
using Rt_EDMS;

namespace Melnotro.PinsPanel.Infrastructure
{
    internal static partial class VaultHelper
    {
        /// <summary>
        /// Connected means installed, enabled and holding a non-empty session handle after
        /// CheckConnection is called with default flags and null arguments.
        /// </summary>
        public static bool IsConnected(string vaultGuid)
        {
            var vault = EDP.Utils.GetVaultManager().GetInstalledVaultByGUID(vaultGuid);
            if (vault == null)
            {
                return false;
            }

            if (!vault.GetEnabled())
            {
                return false;
            }

            vault.CheckConnection(default(TEDMS_VaultFlags), null, null);

            return !string.IsNullOrEmpty(vault.GetSessionHandle());
        }

        /// <summary>
        /// Throws if the revision is not found or its data folder is missing or empty. The file
        /// name is the HRID of the folder's first file, joined to the cache directory for the
        /// revision's publication files, so with several files only the first is used.
        /// </summary>
        public static string DownloadItemRevisionFromVault(IEDMS_Vault vault, string revisionGuid)
        {
            var itemRevision = vault.ItemRevisionByGUID(revisionGuid);
            if (itemRevision == null)
            {
                throw new System.Exception($"Failed to download item from vault {vault.GetDescription()}: cannot get item revision.");
            }

            var dataFolder = GetDataFolderForItemRevision(vault, revisionGuid);
            if (dataFolder == null || dataFolder.GetFileCount() == 0)
            {
                throw new System.Exception($"Failed to download item from vault {vault.GetDescription()}: cannot get data folder.");
            }

            var fileName = dataFolder.GetFile(0).GetHRID();
            var vaultFileCache = GetVaultFileCache();
            return Path.Combine(vaultFileCache.GetItemRevisionCachedFilesPath(vault, itemRevision, TULB_ReleasedFileType.ULB_FT_PUBLICATION).GetFilePath(), fileName);
        }
        /// <summary>
        /// Throws instead of returning null when the cache service is unavailable.
        /// </summary>
        private static IEDMS_VaultFileCache GetVaultFileCache()
        {
            var vaultFileCache = EDP.Utils.GetEDMS_VaultFileCache();
            if (vaultFileCache == null)
            {
                throw new System.InvalidOperationException("Cannot get Vault File Cache");
            }
            return vaultFileCache;
        }
    }
}
