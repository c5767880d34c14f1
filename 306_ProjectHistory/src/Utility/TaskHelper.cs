using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace ProjectHistory.Utility
{
    internal static class TaskHelper
    {
        /// <summary>
        /// Awaits the task and, unless told to swallow, rethrows its AggregateException from a
        /// dispatcher callback so the failure is not lost.
        /// </summary>
        public static async void FireAndForget(this Task task, bool swallowException = false)
        {
            try
            {
                await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                if (!swallowException)
                {
                    // The thread that resumed after ConfigureAwait(false) may have no running dispatcher,
                    // so the rethrow is queued to the application's dispatcher.
                    await Application.Current.Dispatcher.BeginInvoke(
                            (Action)(() => throw task.Exception));
                }
            }
        }
    }
}
