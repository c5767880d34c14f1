/*
 * Turns the callback-based EDMS asynchronous API into a Task. ForCompletion wraps a
 * TaskCompletionSource in a callback object that is handed to the EDMS call. When the server calls
 * HandleResult, the stored lambda reads the result's output. It then either completes the task
 * with the typed result or faults it with the server's message.
 */
namespace Melnotro.Edp.ComponentSearch.ClientWrapper.Utils;

using System;
using System.Threading.Tasks;

using Rt_EDMS;

internal sealed class EdmAsyncCallback : IEDM_AsyncCallback
{
    private readonly Action<IEDM_AsyncResult> callback;

    private EdmAsyncCallback(Action<IEDM_AsyncResult> callback)
    {
        this.callback = callback;
    }

    /// <summary>
    /// Uses TrySetResult and TrySetException rather than the Set variants, so a second HandleResult
    /// after the task has finished is ignored instead of throwing InvalidOperationException.
    /// </summary>
    public static IEDM_AsyncCallback ForCompletion<TAsyncResult>(TaskCompletionSource<TAsyncResult> completionSource)
        where TAsyncResult : IEDM_AsyncResult
    {
        return new EdmAsyncCallback(
            result =>
            {
                // The success flag alone picks the branch. On failure, the awaiting code gets a
                // plain Exception whose Message is the server-supplied text.
                if (result.GetOutput().GetSuccess())
                {
                    completionSource.TrySetResult((TAsyncResult)result);
                }
                else
                {
                    completionSource.TrySetException(new Exception(result.GetOutput().GetMessage()));
                }
            });
    }

    public void HandleResult(IEDM_AsyncResult argResult) =>
        this.callback?.Invoke(argResult);
}
