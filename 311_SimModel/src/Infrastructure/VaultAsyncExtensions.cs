using Rt_EDMS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SimModel.Infrastructure;

public static class VaultAsyncExtensions
{
    /// <summary>
    /// Adapts a vault completion callback to a delegate so it can complete a Task.
    /// </summary>
    private sealed class EdmAsyncCallback : IEDM_AsyncCallback
    {
        private readonly Action<IEDM_AsyncResult> callback;

        private EdmAsyncCallback(Action<IEDM_AsyncResult> callback)
        {
            this.callback = callback;
        }

        public static IEDM_AsyncCallback ForCompletion<TAsyncResult>(TaskCompletionSource<TAsyncResult> completionSource) where TAsyncResult : IEDM_AsyncResult
        {
            return new EdmAsyncCallback(delegate (IEDM_AsyncResult result)
            {
                // A failed output faults the task with the vault's message; TrySet calls ignore a
                // second completion.
                if (result.GetOutput().GetSuccess())
                {
                    // The cast throws if the vault returns a result of a different type than the
                    // awaited one.
                    _ = completionSource.TrySetResult((TAsyncResult)result);
                }
                else
                {
                    _ = completionSource.TrySetException(new Exception(result.GetOutput().GetMessage()));
                }
            });
        }

        public void HandleResult(IEDM_AsyncResult argResult)
        {
            callback?.Invoke(argResult);
        }
    }

    /// <summary>
    /// Retrieves the last item revision of an item with the specified GUID from the provided vault.
    /// </summary>
    /// <param name="vault">The vault containing the item.</param>
    /// <param name="itemGuid">The GUID of the item.</param>
    /// <returns>A Task that represents the asynchronous operation, with the result being the last item revision.</returns>
    public static async Task<IULB_ItemRevision> GetLastItemRevisionAsync(this IEDMS_Vault vault, string itemGuid)
    {
        // Continues on the captured context so callers on the UI thread resume there.
        return (await vault.ItemByGUID(itemGuid).GetItemRevisionsAsync().ConfigureAwait(continueOnCapturedContext: true)).GetLast();
    }

    /// <summary>
    /// Determines whether the specified item revision has cached files and returns the path of the cached files.
    /// </summary>
    /// <param name="vault">The vault containing the item revision.</param>
    /// <param name="revisionGuid">The GUID of the item revision.</param>
    /// <returns>An IEDM_FileResult that represents the results of the item revision cached files path. Null if no cached files are found.</returns>
    public static async Task<IEDM_FileResult> GetItemRevisionCachedFilesPathAsync(this IEDMS_Vault vault, string revisionGuid)
    {
        TaskCompletionSource<IEDM_AsyncFileResult> taskCompletionSource = new TaskCompletionSource<IEDM_AsyncFileResult>();
        // The request starts before the await; the callback may complete the task on any thread.
        EDP.Utils.GetEDMS_VaultFileCache().GetCachedFilesForItemRevision(vault, revisionGuid, default(TEDMS_VaultFlags), EdmAsyncCallback.ForCompletion(taskCompletionSource), null);
        try
        {
            // Any failure, including a vault error turned into an exception, yields null instead
            // of throwing.
            return (await taskCompletionSource.Task.ConfigureAwait(continueOnCapturedContext: true)).GetResult();
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Retrieves all simulation revisions from the provided vault.
    /// </summary>
    /// <param name="vault">The vault containing the simulation revisions.</param>
    /// <returns>A Task that represents the asynchronous operation, with the result being an IEnumerable of simulation revisions.</returns>
    public static async Task<IEnumerable<IULB_ItemRevision>> GetAllSimulationRevisionsAsync(this IEDMS_Vault vault)
    {
        // Filters to simulation model items only before fetching.
        return (await vault.CreateFilter().WhereItemIsSimulationModel().GetItemsAsync().ConfigureAwait(continueOnCapturedContext: true)).ToEnumerable();
    }

    // Written from their callers above: an item's revisions (oldest first) and the last of them,
    // and a search of the vault's item revisions by content type.
    private const string SimulationModelContentTypeGuid = "CB8A2ED6-E317-11DF-B822-12313F0024A2";

    private static Task<List<IULB_ItemRevision>> GetItemRevisionsAsync(this IULB_Item item) =>
        Task.Run(() => Melnotro.Dxp.Classes.InterfaceListExtensions.GetEnumerable<IULB_ItemRevision>(item.GetRevisions()).ToList());

    private static IULB_ItemRevision GetLast(this List<IULB_ItemRevision> revisions) => revisions.LastOrDefault();

    private sealed class ItemRevisionFilter
    {
        public ItemRevisionFilter(IEDMS_Vault vault) => Vault = vault;

        public IEDMS_Vault Vault { get; }

        public string ContentTypeGuid { get; set; } = string.Empty;
    }

    private static ItemRevisionFilter CreateFilter(this IEDMS_Vault vault) => new ItemRevisionFilter(vault);

    private static ItemRevisionFilter WhereItemIsSimulationModel(this ItemRevisionFilter filter)
    {
        filter.ContentTypeGuid = SimulationModelContentTypeGuid;
        return filter;
    }

    private static Task<IULB_ItemRevisionsResult> GetItemsAsync(this ItemRevisionFilter filter) =>
        Task.Run(() => filter.Vault.SearchItemRevisions(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
            filter.ContentTypeGuid, string.Empty, string.Empty, int.MaxValue, default(TEDMS_VaultFlags), null, null));

    private static IEnumerable<IULB_ItemRevision> ToEnumerable(this IULB_ItemRevisionsResult result) =>
        result == null ? Enumerable.Empty<IULB_ItemRevision>() : Enumerable.Range(0, result.GetItemRevisionCount()).Select(result.GetItemRevision);
}
