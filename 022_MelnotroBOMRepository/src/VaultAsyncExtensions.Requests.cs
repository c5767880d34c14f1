/*
 * Wraps the vault's callback-based batch lookups (item revisions, items, latest revisions, state
 * changes, folders, tags, lifecycle states) as awaitable tasks. Every public method joins its
 * GUIDs with Join, builds the vault flags with Flags and hands a lambda to Request. Request
 * creates a TaskCompletionSource, runs the lambda with a callback bound to it and returns that
 * source's task, so the caller awaits the vault's reply. Each request gets its own completion
 * source, and nothing is shared between calls. AsEnumerable lets callers walk a revisions result
 * without keeping track of indexes.
 */
using Melnotro.Dxp.Classes;
using Rt_EDMS;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Melnotro.BOM.Repository
{
    /// <summary>
    /// The vault's batch requests as tasks: each sends its GUIDs joined by '|' and completes when
    /// the vault calls back (faulted with a VaultException when the vault reports a failure).
    /// </summary>
    internal static partial class VaultAsyncExtensions
    {
        /// <summary>
        /// Every wrapper passes null as the vault call's last argument; the result arrives only
        /// through the callback that Request supplies.
        /// </summary>
        public static Task<IULB_ItemRevisionsResult> GetItemRevisionsByGuidAsync(this IEDMS_Vault vault, IEnumerable<string> revisionGuids, bool forceRefresh)
            => Request<IULB_ItemRevisionsResult>(callback => vault.GetItemRevisionsByGUID(Join(revisionGuids), Flags(forceRefresh), callback, null));

        public static Task<IULB_ItemsResult> GetItemsByGuidAsync(this IEDMS_Vault vault, IEnumerable<string> itemGuids, bool forceRefresh)
            => Request<IULB_ItemsResult>(callback => vault.GetItemsByGUID(Join(itemGuids), Flags(forceRefresh), callback, null));

        public static Task<IULB_ItemsResult> GetItemsWithLatestRevisionByItemGuidsAsync(this IEDMS_Vault vault, IEnumerable<string> itemGuids, bool forceRefresh)
            => Request<IULB_ItemsResult>(callback => vault.GetItemsWithLatestRevisionByItemGUIDs(Join(itemGuids), Flags(forceRefresh), callback, null));

        /// <summary>
        /// Array overload that fixes includeAll to false and forwards to the IEnumerable overload
        /// below, so both overloads send the same vault request.
        /// </summary>
        public static Task<IULB_ItemRevisionsResult> GetLatestRevisionsByItemGuidsAsync(this IEDMS_Vault vault, string[] itemGuids, bool forceRefresh)
            => vault.GetLatestRevisionsByItemGuidsAsync(itemGuids, false, forceRefresh);

        public static Task<IULB_ItemRevisionsResult> GetLatestRevisionsByItemGuidsAsync(this IEDMS_Vault vault, IEnumerable<string> itemGuids, bool includeAll, bool forceRefresh)
            => Request<IULB_ItemRevisionsResult>(callback => vault.GetLatestRevisionsByItemGUIDs(Join(itemGuids), includeAll, Flags(forceRefresh), callback, null));

        public static Task<IULB_LifeCycleStateChangesResult> GetRevisionStateChangesByGuidAsync(this IEDMS_Vault vault, IEnumerable<string> revisionGuids, bool forceRefresh)
            => Request<IULB_LifeCycleStateChangesResult>(callback => vault.GetRevisionStateChangesByGUID(Join(revisionGuids), Flags(forceRefresh), callback, null));

        /// <summary>
        /// errorIfNoneFound goes to the vault unchanged, but in the vault call it comes before the
        /// flags, so the argument order differs from this method's parameter order.
        /// </summary>
        public static Task<IULB_FoldersResult> GetFoldersByGuidAsync(this IEDMS_Vault vault, IEnumerable<string> folderGuids, bool includeAll, bool forceRefresh, bool errorIfNoneFound)
            => Request<IULB_FoldersResult>(callback => vault.GetFoldersByGUID(Join(folderGuids), includeAll, errorIfNoneFound, Flags(forceRefresh), callback, null));

        public static Task<IULB_TagsResult> GetTagsForTagFamilyAsync(this IEDMS_Vault vault, IEnumerable<string> tagFamilyGuids, bool forceRefresh)
            => Request<IULB_TagsResult>(callback => vault.GetTagsForTagFamily(Join(tagFamilyGuids), Flags(forceRefresh), callback, null));

        public static Task<IULB_ItemTagsResult> GetItemTagsAsync(this IEDMS_Vault vault, IEnumerable<string> itemGuids, bool forceRefresh)
            => Request<IULB_ItemTagsResult>(callback => vault.GetItemTags(Join(itemGuids), Flags(forceRefresh), callback, null));

        public static Task<IULB_LifeCycleStatesResult> GetLifecycleStatesByGuidAsync(this IEDMS_Vault vault, IEnumerable<string> lifecycleStateGuids, bool forceRefresh)
            => Request<IULB_LifeCycleStatesResult>(callback => vault.GetLifeCycleStatesByGUID(Join(lifecycleStateGuids), Flags(forceRefresh), callback, null));

        /// <summary>
        /// Reads the revisions through the result's revision count and its indexed GetItemRevision
        /// getter.
        /// </summary>
        public static IEnumerable<IULB_ItemRevision> AsEnumerable(this IULB_ItemRevisionsResult revisionsResult) =>
            revisionsResult.GetItemRevisionCount().GetEnumerable(revisionsResult.GetItemRevision);

        /// <summary>
        /// All GUIDs go out as one '|'-separated string; for example, {"A", "B", "C"} becomes
        /// "A|B|C".
        /// </summary>
        private static string Join(IEnumerable<string> guids) => string.Join("|", guids);

        /// <summary>
        /// Asynchronous communication is always set; forceRefresh adds the force-refresh flag,
        /// combined through the flags type's | operator.
        /// </summary>
        private static TEDMS_VaultFlags Flags(bool forceRefresh) =>
            forceRefresh
                ? TEDMS_VaultFlags.eVF_AsyncComms | new TEDMS_VaultFlags(TEDMS_VaultFlag.edmsForceRefresh)
                : TEDMS_VaultFlags.eVF_AsyncComms;

        private static Task<TAsyncResult> Request<TAsyncResult>(Action<IEDM_AsyncCallback> request)
            where TAsyncResult : IEDM_AsyncResult
        {
            // Each request has its own completion source, so two requests running at once never
            // complete each other's tasks.
            var completionSource = new TaskCompletionSource<TAsyncResult>();
            // The vault call runs right here with the callback tied to the source, and the
            // returned task completes only when that callback fires. If the vault call itself
            // throws, the exception leaves Request before any task is returned.
            request(EdmAsyncCallback.ForCompletion(completionSource));
            return completionSource.Task;
        }
    }
}
