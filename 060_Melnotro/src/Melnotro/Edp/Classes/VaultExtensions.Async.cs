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
        /// Same as above for the calls with three parameters and the fixed get options.
        /// </summary>
        public static Task<TResult> RequestAsync<TResult, TParameter1, TParameter2, TParameter3>(this IEDMS_Vault vault, Func<TParameter1, TParameter2, TParameter3, TEDMS_GetOptions, TEDMS_VaultFlags, IEDM_AsyncCallback, IEDM_AsyncContext, TResult> function, TParameter1 param1, TParameter2 param2, TParameter3 param3)
        {
            var tcs = new TaskCompletionSource<TResult>();
            try
            {
                var callback = new AsyncCallbackDxp(result => tcs.SetResult(result));
                function(param1, param2, param3, OptionSet, RequestFlagSet, callback, null);
            }
            catch (Exception ex)
            {
                tcs.TrySetException(ex);
            }
            return tcs.Task;
        }

        /// <summary>
        /// The vault a request's result came from, as the request's context names it (empty when
        /// it names none).
        /// </summary>
        public static string VaultGUID(this IEDM_AsyncResult result)
            => result?.GetContext()?.GetParameter("VaultGUID", string.Empty) ?? string.Empty;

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
