using RT_Catalog;
using RT_Catalog2;
using Rt_EDMS;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using System;

namespace Melnotro.BOM.Repository
{
    internal static partial class VaultAsyncExtensions
    {
        /// <summary>
        /// An implementation of the async EDMS call GetItemRevisionsByGuid
        /// </summary>
        /// <param name="vault"></param>
        /// <param name="revisionGuid"></param>
        /// <param name="forceRefresh"></param>
        /// <returns></returns>
        public static async Task<IULB_ItemRevision> GetItemRevisionByGuidAsync(this IEDMS_Vault vault, string revisionGuid, bool forceRefresh = false)
        {
            // Fetches a single guid through the batch call and returns only the first revision in
            // the response.
            var response = await vault.GetItemRevisionsByGuidAsync(new[] { revisionGuid }, forceRefresh).ConfigureAwait(true);
            var revision = response.GetFirstItemRevision();
            return revision;
        }

        /// <summary>
        /// An implementation of the async EDMS call GetItemsByGuid
        /// </summary>
        /// <param name="vault"></param>
        /// <param name="itemGuid"></param>
        /// <param name="forceRefresh"></param>
        /// <returns></returns>
        public static async Task<IULB_Item> GetItemByGuidAsync(this IEDMS_Vault vault, string itemGuid, bool forceRefresh = false)
        {
            var response = await vault.GetItemsByGuidAsync(new[] { itemGuid }, forceRefresh).ConfigureAwait(true);
            var item = response.GetFirstItem();
            return item;
        }

        /// <summary>
        /// An implementation of the async EDMS call GetLatestRevisionsByItemGuid
        /// </summary>
        /// <param name="vault"></param>
        /// <param name="itemGuid"></param>
        /// <param name="forceRefresh"></param>
        /// <returns></returns>
        public static async Task<IULB_ItemRevision> GetLatestRevisionByItemGuidAsync(this IEDMS_Vault vault, string itemGuid, bool forceRefresh = false)
        {
            var response = await vault.GetLatestRevisionsByItemGuidsAsync(new[] { itemGuid }, forceRefresh).ConfigureAwait(true);
            var revision = response.GetFirstItemRevision();
            return revision;
        }

        /// <summary>
        /// An implementation of the async EDMS call GetLatestRevisionsByItemGuids
        /// </summary>
        /// <param name="vault"></param>
        /// <param name="itemGuids"></param>
        /// <param name="forceRefresh"></param>
        /// <returns></returns>
        public static async Task<IEnumerable<IULB_ItemRevision>> GetLatestRevisionsByItemGuidsAsync(this IEDMS_Vault vault, IEnumerable<string> itemGuids, bool forceRefresh = false)
        {
            // The extra true flag is passed only by this multi-guid overload.
            var response = await vault.GetLatestRevisionsByItemGuidsAsync(itemGuids, true, forceRefresh).ConfigureAwait(true);
            var revisions = response.AsEnumerable();
            return revisions;
        }

        /// <summary>
        /// An implementation of the async PartCatalog call GetComponentDynamicDataList
        /// </summary>
        /// <param name="partCatalog"></param>
        /// <param name="itemGuids"></param>
        /// <param name="parameterList"></param>
        /// <returns></returns>
        public static Task<IComponentDynamicDataListAsyncResult> GetComponentDynamicDataListAsync(this IPartCatalog2 partCatalog, IEnumerable<string> itemGuids, TDynamicDataParameterList parameterList)
        {
            var taskCompletionSource = new TaskCompletionSource<IComponentDynamicDataListAsyncResult>();
            // The catalog takes all guids as one pipe-separated string, e.g. "a|b|c".
            var guidsString = string.Join("|", itemGuids);

            // The callback completes the task source, so the returned task finishes only when the
            // catalog calls back.
            partCatalog.GetComponentDynamicDataListAsync(guidsString, parameterList, false, PartCatalogAsyncCallback.ForCompletion<IComponentDynamicDataListAsyncResult>(taskCompletionSource));
            return taskCompletionSource.Task;
        }

        /// <summary>
        /// Gets a list of all folders within the vault and then filters out only the folders that are in the
        /// <paramref name="folderGuids"/> list and ensures that all parent folders of each result are included
        /// in the results.
        /// </summary>
        /// <param name="vault">The EDMS vault to search within.</param>
        /// <param name="folderGuids">A unique list of folder guids to search by.</param>
        /// <param name="forceRefresh"></param>
        /// <param name="errorIfNoneFound">True to raise an error if nothing is found, false to simply return empty.</param>
        /// <returns></returns>
        public static async Task<IEnumerable<IULB_Folder>> GetFoldersWithParentsByGuidAsync(this IEDMS_Vault vault,
            IEnumerable<string> folderGuids, bool forceRefresh = false, bool errorIfNoneFound = true)
        {
            // Walks up the folder tree level by level: each pass fetches the pending guids, then
            // queues the parents not yet seen.
            var folders = new List<IULB_Folder>();
            var folderGuidList = folderGuids.ToList();
            var notFoundFolderGuidList = new List<string>();
            while (folderGuidList.Any())
            {
                // With errorIfNoneFound true, a parent lookup that finds nothing can also raise
                // the error, not just the first lookup.
                var foldersResponse = await vault.GetFoldersByGuidAsync(folderGuidList, true, forceRefresh, errorIfNoneFound)
                    .ConfigureAwait(true);
                foreach (var folder in foldersResponse.AsEnumerable())
                {
                    if (!folders.Contains(folder.GetGUID()))
                    {
                        folders.Add(folder);
                    }

                    // Guids are matched case-insensitively, so a folder returned in different
                    // casing still counts as found.
                    folderGuidList.RemoveAll(guid => string.Equals(guid, folder.GetGUID(), StringComparison.OrdinalIgnoreCase));
                }

                // Guids still pending were not returned; recording them keeps them from being
                // requested again as parents, so the loop ends.
                notFoundFolderGuidList.AddRange(folderGuidList);
                folderGuidList = folders.Select(f => f.GetParentFolderGUID())
                    .Where(guid => !string.IsNullOrEmpty(guid)).Distinct().ToList();
                // Dropping already-fetched and not-found guids means every pass asks only for new
                // guids, and the loop stops at the root folders.
                folderGuidList.RemoveAll(guid => folders.Contains(guid) || notFoundFolderGuidList.Contains(guid));
            }

            return folders;
        }

        /// <summary>
        /// An implementation of the async EDMS call GetTagsForTagFamily
        /// </summary>
        /// <param name="vault"></param>
        /// <param name="tagFamilyGuid"></param>
        /// <param name="forceRefresh"></param>
        /// <returns></returns>
        public static Task<IULB_TagsResult> GetTagsForTagFamilyAsync(this IEDMS_Vault vault, string tagFamilyGuid, bool forceRefresh = false)
            => vault.GetTagsForTagFamilyAsync(new[] { tagFamilyGuid }, forceRefresh);
    }
}
