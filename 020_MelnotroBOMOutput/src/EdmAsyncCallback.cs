/*
 * Adapts the vault's callback interface to a TaskCompletionSource so that asynchronous vault calls
 * can be awaited. ForCompletion builds an instance whose delegate completes the task with the
 * result on success, or faults it with a VaultException carrying the output message. HandleResult
 * forwards each result to that delegate.
 */
using System;
using System.Threading.Tasks;
using Rt_EDMS;

namespace Melnotro.BOM.Output
{
    internal sealed class EdmAsyncCallback : IEDM_AsyncCallback
    {
        private readonly Action<IEDM_AsyncResult> callback;

        private EdmAsyncCallback(Action<IEDM_AsyncResult> callback)
        {
            this.callback = callback;
        }

        public static IEDM_AsyncCallback ForCompletion<TAsyncResult>(TaskCompletionSource<TAsyncResult> completionSource)
            where TAsyncResult : IEDM_AsyncResult
        {
            return new EdmAsyncCallback(result =>
            {
                if (result.GetOutput().GetSuccess())
                {
                    // The TrySet calls ignore results that arrive after the task has completed. A
                    // result that is not a TAsyncResult makes the cast throw inside the callback.
                    completionSource.TrySetResult((TAsyncResult) result);
                }
                else
                {
                    completionSource.TrySetException(new VaultException(result.GetOutput().GetMessage()));
                }
            });
        }
        
        public void HandleResult(IEDM_AsyncResult argResult)
        {
            callback?.Invoke(argResult);
        }
    }
}
