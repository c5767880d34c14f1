/*
 * Lets an asynchronous component library call be awaited as a Task. ForCompletion wraps a
 * TaskCompletionSource in a delegate, and the library reports the outcome by calling HandleResult,
 * which runs that delegate.
 */
using Rt_ComponentLibrary;
using System;
using System.Threading.Tasks;

namespace LibraryMigrator.Engine.Helpers
{
    internal sealed class ComponentLibraryAsyncCallback : IComponentLibraryAsyncCallback
    {
        private readonly Action<IAbstractComponentLibraryAsyncResult> callback;

        private ComponentLibraryAsyncCallback(Action<IAbstractComponentLibraryAsyncResult> callback)
        {
            this.callback = callback;
        }


        public static IComponentLibraryAsyncCallback ForCompletion<TAsyncResult>(TaskCompletionSource<TAsyncResult> completionSource)
            where TAsyncResult : IAbstractComponentLibraryAsyncResult
        {
            // On success the task completes with the result cast to TAsyncResult; on failure it
            // faults with an Exception carrying the result's message. Because the TrySet calls are
            // used, any later HandleResult call on the same source does nothing.
            var callback = new ComponentLibraryAsyncCallback(result =>
            {
                if (result.GetSuccess())
                {
                    completionSource.TrySetResult((TAsyncResult)result);
                }
                else
                {
                    completionSource.TrySetException(new Exception(result.GetMessage()));
                }
            });
            return callback;
        }

        public void HandleResult(IAbstractComponentLibraryAsyncResult argResult)
        {
            callback?.Invoke(argResult);
        }
    }
}
