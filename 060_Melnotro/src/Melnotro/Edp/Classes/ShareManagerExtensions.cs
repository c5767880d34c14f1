/*
 * Turns the callback-based user search of IEDM_ShareManager into a Task that callers can await.
 */
using Melnotro.Edp.Classes.Utils;
using DXP;
using Rt_EDMS;
using System;
using System.Threading.Tasks;

namespace Melnotro.Edp.Classes {
    public static class ShareManagerExtensions {

        #region Public Methods

        public static Task<IEDM_Users2Result> SearchUsersAsync(this IEDM_ShareManager shareManager, string query,
                                                               bool searchInOrganization, int maximumCount) {
            var tcs = new TaskCompletionSource<IEDM_Users2Result>();

            try {
                // The callback casts the raw result to IEDM_Users2Result and completes the task
                // with TrySetResult, so a repeated callback does not throw.
                var callback = new AsyncCallbackDxp(result => tcs.TrySetResult((IEDM_Users2Result)result));
                shareManager.SearchUsersAsync(query, searchInOrganization, maximumCount, callback, null);
            }
            catch (Exception ex) {
                // A synchronous throw from the search call faults the returned task instead of
                // escaping to the caller.
                tcs.SetException(ex);
            }

            return tcs.Task;
        }

        #endregion Public Methods
    }
}
