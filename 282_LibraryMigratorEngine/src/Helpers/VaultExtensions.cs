/*
 * Extensions on a vault for async requests and for checking whether a revision can be used.
 */
using Rt_EDMS;
using System;
using System.Threading.Tasks;

namespace LibraryMigrator.Engine.Helpers
{
    public static partial class VaultExtensions
    {
        private static readonly TEDMS_VaultFlags EmptyRequestFlagSet = new TEDMS_VaultFlags();

        private static void SetResult<TResult>(this TaskCompletionSource<TResult> tcs, object result)
        {
            // Casts the untyped result to TResult; TrySetResult ignores a second completion
            // instead of throwing.
            tcs.TrySetResult((TResult)result);
        }

        public static Task<TResult> RequestWithEmptyFlagsAsync<TResult, TParameter>(this IEDMS_Vault vault, Func<TParameter, TEDMS_VaultFlags, IEDM_AsyncCallback, IEDM_AsyncContext, TResult> function, TParameter parameter)
        {
            // Every call shares one empty flag set.
            return vault.RequestWithCustomFlagsAsync(function, parameter, EmptyRequestFlagSet);
        }

        public static bool IsUsableRevision(this IEDMS_Vault vault, IULB_ItemRevision itemRevision)
        {
            // Check the lifecycle state. Return false if we have the initial or non-applicable state
            IULB_LifeCycleState lifeCycleState = vault.LifeCycleStateByGUID(itemRevision.GetLifeCycleStateGUID());

            if (lifeCycleState is null)
            {
                // A revision whose lifecycle state cannot be found is treated as usable.
                return true;
            }

            return !lifeCycleState.GetIsInitialState() && lifeCycleState.GetIsApplicable();
        }
    }
}
