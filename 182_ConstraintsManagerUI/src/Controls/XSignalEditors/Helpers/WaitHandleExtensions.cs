/*
 * Turns a WaitHandle into a Task. A one-shot thread-pool wait completes the task when the handle
 * is signalled, or cancels it when the timeout passes. A continuation unregisters the wait once
 * the task finishes either way. The overload without a timeout waits indefinitely, so it completes
 * only on a signal.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ConstraintsManager.UI.Controls.XSignalEditors.Helpers
{
    public static class WaitHandleExtensions
    {
        /// <summary>
        /// Extension method ti support awaiting Wait Handle
        /// </summary>
        /// <param name="handle">Handle to wait</param>
        /// <returns>A waited handle</returns>
		public static Task AsTask(this WaitHandle handle)
        {
            return AsTask(handle, Timeout.InfiniteTimeSpan);
        }

        public static Task AsTask(this WaitHandle handle, TimeSpan timeout)
        {
            var tcs = new TaskCompletionSource<object>();
            var registration = ThreadPool.RegisterWaitForSingleObject(handle, (state, timedOut) =>
            {
                var completionSource = (TaskCompletionSource<object>) state;
                if (timedOut)
                    completionSource.TrySetCanceled();
                else
                    completionSource.TrySetResult(null);
            }, tcs, timeout, executeOnlyOnce: true);
            tcs.Task.ContinueWith((_, state) => ((RegisteredWaitHandle) state).Unregister(null), registration,
                TaskScheduler.Default);
            return tcs.Task;
        }
    }
}
