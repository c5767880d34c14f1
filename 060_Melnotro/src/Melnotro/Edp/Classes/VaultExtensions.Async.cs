using System;
using System.Threading.Tasks;
using Melnotro.Edp.Classes.Utils;
using Rt_EDMS;

namespace Melnotro.Edp.Classes
{
    /// <summary>
    /// The asynchronous half of VaultExtensions: each request goes to the vault with the
    /// asynchronous flag set and a callback that completes the returned task with the result.
    /// </summary>
    public static partial class VaultExtensions
    {
        /// <summary>
        /// Runs the vault call asynchronously; the task completes when the vault hands the result
        /// to the callback, and faults when the call itself throws.
        /// </summary>
        public static Task<TResult> RequestAsync<TResult, TParameter>(this IEDMS_Vault vault, Func<TParameter, TEDMS_VaultFlags, IEDM_AsyncCallback, IEDM_AsyncContext, TResult> function, TParameter parameter)
        {
            var tcs = new TaskCompletionSource<TResult>();
            try
            {
                var callback = new AsyncCallbackDxp(result => tcs.SetResult(result));
                function(parameter, RequestFlagSet, callback, null);
            }
            catch (Exception ex)
            {
                tcs.TrySetException(ex);
            }
            return tcs.Task;
        }

        /// <summary>
        /// The item revisions with the given GUIDs (a GUID or an array of GUIDs).
        /// </summary>
        public static Task<IULB_ItemRevisionsResult> GetItemRevisionsByGUIDAsync2(this IEDMS_Vault vault, object revisionGuids)
            => vault.RequestAsync<IULB_ItemRevisionsResult, object>(vault.GetItemRevisionsByGUID, revisionGuids);

        public static Task<IULB_ItemsResult> GetItemsByGUIDAsync2(this IEDMS_Vault vault, string itemGuid)
            => vault.RequestAsync<IULB_ItemsResult, string>(vault.GetItemsByGUID, itemGuid);

        public static Task<IULB_ItemRevisionLinksResult> GetItemRevisionLinksAsync(this IEDMS_Vault vault, string parentItemRevisionGuid)
            => vault.RequestAsync<IULB_ItemRevisionLinksResult, string>(vault.GetItemRevisionLinks, parentItemRevisionGuid);
    }
}
