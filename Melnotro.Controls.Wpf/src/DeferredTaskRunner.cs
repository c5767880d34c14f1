using System;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// Runs a task once calls have stopped for a while: each <see cref="ExecuteAsync"/> restarts the
    /// delay, and only the last call within it runs the task.
    /// </summary>
    public class DeferredTaskRunner
    {
        private readonly Func<Task> action;
        private readonly int delayMilliseconds;
        private readonly object sync = new object();
        private CancellationTokenSource pending;

        public DeferredTaskRunner(Func<Task> action, int delayMilliseconds)
        {
            this.action = action ?? throw new ArgumentNullException(nameof(action));
            this.delayMilliseconds = delayMilliseconds;
        }

        /// <summary>
        /// Waits the delay, then runs the task unless a later call came first. The returned task ends
        /// when the task ran, or at once when a later call superseded this one.
        /// </summary>
        public async Task ExecuteAsync()
        {
            CancellationTokenSource mine;
            lock (sync)
            {
                pending?.Cancel();
                mine = pending = new CancellationTokenSource();
            }

            try
            {
                await Task.Delay(delayMilliseconds, mine.Token);
            }
            catch (TaskCanceledException)
            {
                return;
            }

            lock (sync)
            {
                if (mine.IsCancellationRequested)
                    return;
                pending = null;
            }
            await action();
        }
    }
}
