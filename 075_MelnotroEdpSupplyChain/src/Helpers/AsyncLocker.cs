using System;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Edp.SupplyChain.Helpers
{
    /// <summary>
    /// A single-entry async lock with a wait limit; the default is 60 seconds.
    /// </summary>
    public class AsyncLocker
    {
        private const int DefaultWaitIntervalSeconds = 60;

        private TimeSpan WaitPeriod { get; }

        private readonly SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);

        public AsyncLocker(TimeSpan waitPeriod)
        {
            WaitPeriod = waitPeriod;
        }

        public AsyncLocker() : this(TimeSpan.FromSeconds(DefaultWaitIntervalSeconds))
        {
        }

        /// <summary>
        /// Wait maximum <see cref="TimeSpan"/> before invoke the specified task <paramref name="task"/>. Recommended for UI-thread usage.
        /// <see cref="task"/> will be invoked from the same thread where <see cref="SemaphoreSlim.WaitAsync(TimeSpan,CancellationToken)"/> was called
        /// </summary>
        /// <param name="task">Task to invoke</param>
        /// <param name="cancellationToken"></param>
        /// <returns>Return <code>Task{true}</code> if <see cref="task"/> was invoked or <code>Task{false}</code> if time is over and <see cref="task"/> was not invoked</returns>
        public async Task<bool> LockAsync(Func<Task> task, CancellationToken cancellationToken)
        {
            // ConfigureAwait(true) brings the awaited task back to the caller's context, such as
            // the UI thread.
            var success = await semaphore.WaitAsync(WaitPeriod, cancellationToken).ConfigureAwait(true);
            if (!success)
            {
                // On timeout the task is not started.
                return false;
            }

            try
            {
                // Exceptions from the task propagate, and the finally still releases the
                // semaphore.
                await task().ConfigureAwait(false);
                return true;
            }
            finally
            {
                semaphore.Release();
            }
        }
    }
}
