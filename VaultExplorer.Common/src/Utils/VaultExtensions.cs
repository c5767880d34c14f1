using System.Threading;
using System.Threading.Tasks;
using Melnotro.Edp.Classes.Utils;
using Rt_EDMS;

namespace VaultExplorer.Common.Utils
{
    /// <summary>
    /// The explorer's asynchronous vault requests: each is sent with the asynchronous flag and
    /// its task completes when the vault hands the result to the callback.
    /// </summary>
    public static class VaultExtensions
    {
        private static readonly TEDMS_VaultFlags AsyncFlags = new TEDMS_VaultFlags(TEDMS_VaultFlag.eVF_AsyncComms);

        public static Task<IULB_LifeCycleStatesResult> GetAllLifeCycleStatesAsync(this IEDMS_Vault vault)
        {
            var completion = new TaskCompletionSource<IULB_LifeCycleStatesResult>();
            vault.GetAllLifeCycleStates(AsyncFlags, new AsyncCallbackDxp(result => completion.TrySetResult(result as IULB_LifeCycleStatesResult)), null);
            return completion.Task;
        }

        /// <summary>
        /// The context goes with the request and comes back with its result; a cancelled token
        /// cancels the task and the request's callback.
        /// </summary>
        public static Task<IEDM_AsyncRawSearchResult> RawSearchVaultAsync(this IEDMS_Vault vault, IEDM_RawSearchOptions options,
            TEDMS_VaultFlags flags, IEDM_AsyncContext context, CancellationToken cancellationToken)
        {
            var completion = new TaskCompletionSource<IEDM_AsyncRawSearchResult>();
            var request = vault.RawSearchVault(options, flags | AsyncFlags,
                new AsyncCallbackDxp(result => completion.TrySetResult(result as IEDM_AsyncRawSearchResult)), context);
            cancellationToken.Register(() =>
            {
                if (completion.TrySetCanceled())
                {
                    request?.CancelCallback();
                }
            });
            return completion.Task;
        }
    }
}
