/*
 * Adapts vault async callbacks to tasks. ForCompletion builds a callback that completes the given
 * TaskCompletionSource with the result on success. On failure it faults the source with a
 * VaultException that carries the output message. TrySet calls make any callback after the first
 * one a no-op.
 */
namespace Melnotro.BOM.Repository;

using System;
using System.Threading.Tasks;
using Melnotro.Edp.Interfaces.HarnessInterfaces;
using Melnotro.BOM.Repository;
using Rt_EDMS;

internal sealed class EdmAsyncCallback : IEDM_AsyncCallback
{
    private readonly Action<IEDM_AsyncResult>? callback;

    private EdmAsyncCallback(Action<IEDM_AsyncResult>? callback)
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
                completionSource.TrySetResult((TAsyncResult)result);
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
