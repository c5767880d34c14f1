/*
 * Finds a vault by its GUID through VaultUtils, then looks up item revisions, items and revision
 * links in it. It reports whether a revision is up to date, out of date or unknown by comparing it
 * with the newest revision of its item. Most public methods take a vault GUID string, fetch the
 * vault and hand off to private helpers that await the vault's async calls. The synchronous entry
 * points block on .Result of those same tasks. The newest revision is the one with the latest
 * creation date in an items result.
 */
using Melnotro.Edp.Interfaces.Vault;
using Melnotro.Edp.Interfaces;
using Rt_EDMS;
using System;
using System.Linq;
using System.Threading.Tasks;
using static Melnotro.Dxp.Interfaces.Extensions;

namespace Melnotro.Edp.Classes.Vault
{
    public class VaultItemService : IVaultItemService
    {
        public IEDMS_Vault GetVaultByGuid(string vaultGuid)
        {
            return VaultUtils.GetVaultByGuid(vaultGuid);
        }

        public IULB_ItemRevision GetItemRevisionByGuid(string vaultGuid, string revisionGuid)
        {
            var vault = VaultUtils.GetVaultByGuid(vaultGuid);

            // Blocks the calling thread until the lookup finishes, and yields null unless exactly
            // one revision matches the GUID.
            return GetRevisionByGuid(vault, revisionGuid).Result;

        }
        public async Task<IULB_ItemRevision> GetItemRevisionByGuidAsync(string vaultGuid, string revisionGuid)
        {
            var vault = VaultUtils.GetVaultByGuid(vaultGuid); 
            
            return await GetRevisionByGuidAsync(vault, revisionGuid); 
        }

        public async Task<VaultItemRevisionStatus> GetItemRevisionStatusAsync(string vaultGuid, IULB_ItemRevision itemRevision)
        {
            var vault = VaultUtils.GetVaultByGuid(vaultGuid);
            return await GetItemRevisionStatusAsync(vault, itemRevision);
        }

        /// <summary>
        /// Uses the revisions already in the supplied items result when there are any, which saves
        /// a vault query. With a null or empty item it falls back to querying the vault by the
        /// revision's item GUID; vaultGuid is only used on that fallback.
        /// </summary>
        public async Task<VaultItemRevisionStatus> GetItemRevisionStatusAsync(string vaultGuid, IULB_ItemRevision itemRevision, IULB_ItemsResult item)
        {
            var latestRevision = GetLatestRevision(item);
            return latestRevision != null
                ? GetItemRevisionStatus(itemRevision, latestRevision)
                : await GetItemRevisionStatusAsync(vaultGuid, itemRevision);
        }

        public static IULB_ItemRevision GetLatestRevision(IULB_ItemsResult item)
        {
            // Builds revisions from the indexes that GetEnumerable produces for the revision
            // count, sorts them by created date with the newest first, and takes the first one. A
            // null item or an item with no revisions gives null.
            return item?.GetRevisionsCount().GetEnumerable().Select(item.GetItemRevision).OrderByDescending(r => r.GetCreatedDate()).FirstOrDefault();
        }

        /// <summary>
        /// Gives Unknown when the revision is not found, and OutOfDate without a further query when
        /// the revision is not applicable. Otherwise it compares the revision with the latest
        /// revision of its item.
        /// </summary>
        public async Task<VaultItemRevisionStatus> GetItemRevisionStatusAsync(string vaultGuid, string revisionGuid) {
            var vault = VaultUtils.GetVaultByGuid(vaultGuid);
            var itemRevision = await GetRevisionByGuidAsync(vault, revisionGuid);
            if (itemRevision == null) return VaultItemRevisionStatus.Unknown;
            return itemRevision.GetIsApplicable()
                ? await GetItemRevisionStatusAsync(vault,itemRevision)
                : VaultItemRevisionStatus.OutOfDate;
        }

        public IULB_ItemRevision GetLatestRevisionByItemGuid(string vaultGuid, string itemGuid) {
            var vault = VaultUtils.GetVaultByGuid(vaultGuid);

            // Blocks on the vault query through .Result.
            return GetLatestRevisionByItemGuid(vault, itemGuid, async: false).Result;
        }

        /// <summary>
        /// The checks run in order. A missing latest revision gives Unknown and a non-applicable
        /// revision gives OutOfDate. Then GUIDs that are equal ignoring case give UpToDate, and any
        /// other GUID gives OutOfDate. For example, a lowercase GUID matching the same GUID in
        /// uppercase is UpToDate.
        /// </summary>
        private static VaultItemRevisionStatus GetItemRevisionStatus(IULB_ItemRevision itemRevision, IULB_ItemRevision latestRevision) {
            return latestRevision == null ? VaultItemRevisionStatus.Unknown
                : !itemRevision.GetIsApplicable() ? VaultItemRevisionStatus.OutOfDate
                : string.Equals(itemRevision.GetGUID(), latestRevision.GetGUID(), StringComparison.OrdinalIgnoreCase)
                    ? VaultItemRevisionStatus.UpToDate
                    : VaultItemRevisionStatus.OutOfDate;
        }

        private async Task<VaultItemRevisionStatus> GetItemRevisionStatusAsync(IEDMS_Vault vault, IULB_ItemRevision itemRevision)
        {
            var latestRevision = await GetLatestRevisionByItemGuid(vault, itemRevision.GetItemGUID());
            return GetItemRevisionStatus(itemRevision, latestRevision);
        }        
      
        private async Task<IULB_ItemRevision> GetRevisionByGuidAsync(IEDMS_Vault vault, string revisionGuid)
        {
            // The single GUID is wrapped in an array and passed as Object to the vault query.
            var result = await vault.GetItemRevisionsByGUIDAsync2((Object)new[] { revisionGuid });
            // Only an exact single match counts, so zero or several revisions give null; the
            // single revision is read at index 1.
            var revision = result.GetFound() && result.GetItemRevisionCount() == 1 
                              ? result.GetItemRevision(1)
                              : null;
            return revision;
        }
        /// <summary>
        /// Runs the same lookup as GetRevisionByGuidAsync but is static; the synchronous
        /// GetItemRevisionByGuid blocks on it.
        /// </summary>
        private static async Task<IULB_ItemRevision> GetRevisionByGuid(IEDMS_Vault vault, string revisionGuid)
        {
            var result = await vault.GetItemRevisionsByGUIDAsync2((Object)new[] { revisionGuid });

            var revision = result.GetFound() && result.GetItemRevisionCount() == 1
                               ? result.GetItemRevision(1)
                               : null;
            return revision;
        }
        /// <summary>
        /// Returns the raw items result, which can be passed to the GetItemRevisionStatusAsync
        /// overload that takes an item.
        /// </summary>
        public async Task<IULB_ItemsResult> GetItemsByGUID(string vaultGuid, string itemGuid)
        {
            var vault = VaultUtils.GetVaultByGuid(vaultGuid);
            return await vault.GetItemsByGUIDAsync2(itemGuid);
        }

        /// <summary>
        /// The latest revision is picked from the revision list of the items result, using
        /// GetLatestRevision.
        /// </summary>
        private static async Task<IULB_ItemRevision> GetLatestRevisionByItemGuid(IEDMS_Vault vault, string itemGuid, bool @async = true) {
            //For now latest revision for an entity is retrieved from ItemsResult in IULB_ItemsResult

            var result = await vault.GetItemsByGUIDAsync2(itemGuid);
            return GetLatestRevision(result);
        }
        private static async Task<IULB_ItemRevisionLinksResult> GetItemRevisionLinks(IEDMS_Vault vault, string parentItemRevisionGuid, bool @async = true) {
            return await  vault.GetItemRevisionLinksAsync(parentItemRevisionGuid);
        }
        
        public async Task<IULB_ItemRevision> GetLatestRevisionByItemGuidAsync(string vaultGuid, string itemGuid) {
            var vault = VaultUtils.GetVaultByGuid(vaultGuid);

            return await GetLatestRevisionByItemGuid(vault, itemGuid, async: true);
        }
        public async Task<IULB_ItemRevisionLinksResult> GetItemRevisionLinksAsync(string vaultGuid, string parentItemRevisionGuid) {
            var vault = VaultUtils.GetVaultByGuid(vaultGuid);

            return await GetItemRevisionLinks(vault,parentItemRevisionGuid,async: true);
        }
    }
}
