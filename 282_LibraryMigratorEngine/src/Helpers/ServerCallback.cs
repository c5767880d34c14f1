using System.Threading.Tasks;
using Rt_EDMS;

namespace LibraryMigrator.Engine.Helpers
{
    /// <summary>
    /// A vault callback that completes a task with the request's result (the await of a vault request).
    /// </summary>
    internal sealed class ServerCallback : IEDM_AsyncCallback
    {
        private readonly System.Action<IEDM_AsyncResult> complete;

        private ServerCallback(System.Action<IEDM_AsyncResult> complete)
        {
            this.complete = complete;
        }

        public static IEDM_AsyncCallback ForCompletion<TAsyncResult>(TaskCompletionSource<TAsyncResult> completionSource) where TAsyncResult : IEDM_AsyncResult
        {
            return new ServerCallback(result => completionSource.TrySetResult((TAsyncResult)result));
        }

        public void HandleResult(IEDM_AsyncResult argResult)
        {
            complete(argResult);
        }
    }
}
