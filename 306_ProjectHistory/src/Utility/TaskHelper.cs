using System;
using System.Threading.Tasks;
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
                    // The rethrow happens on whatever thread resumed after ConfigureAwait(false),
                    // so CurrentDispatcher is that thread's dispatcher.
                    await Dispatcher.CurrentDispatcher.BeginInvoke(
                            (Action)(() => throw task.Exception));
                }
            }
        }
    }
}
