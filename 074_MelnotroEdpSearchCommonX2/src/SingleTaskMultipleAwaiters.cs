/*
 * Lets many concurrent callers share one run of an async factory. The first caller creates a
 * TaskCompletionSource under the lock and runs the factory, and later callers await that same
 * source. With autoReset, the source is cleared after each run, so the next caller starts a fresh
 * run; without it, the first outcome, including a failure, is returned for ever. The instance can
 * be awaited directly or started through a UI dispatcher.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Melnotro.Edp.Search.Common.Interfaces.Gui;

namespace Melnotro.Edp.Search.Common.X2
{
    /// <summary>
    /// Check and call one task from different parallel flows
    /// </summary>
    public sealed class SingleTaskMultipleAwaiters<T>
    {
        private readonly Func<Task<T>> taskFactory;
        private readonly bool autoReset;
        private readonly object taskSourceLock = new object();

        public SingleTaskMultipleAwaiters(Func<Task<T>> taskFactory): this(taskFactory, true)
        { }

        public SingleTaskMultipleAwaiters(Func<Task<T>> taskFactory, bool autoReset)
        {
            this.taskFactory = taskFactory;
            this.autoReset = autoReset;
        }

        /// <summary>
        /// Null means no run is in progress or the last run has been reset; it is read and written
        /// only under taskSourceLock.
        /// </summary>
        private TaskCompletionSource<T> taskSource;

        /// <summary>
        /// Makes the instance directly awaitable; continuations do not return to the captured
        /// context.
        /// </summary>
        public ConfiguredTaskAwaitable<T>.ConfiguredTaskAwaiter GetAwaiter()
        {
            return GetTask().ConfigureAwait(false).GetAwaiter();
        }

        /// <summary>
        /// The dispatcher is used only if this call starts the run; callers that join a running one
        /// just await it.
        /// </summary>
        public async Task<T> RunOnDispatcher(IUiDispatcher dispatcher)
        {
            return await GetTask(dispatcher).ConfigureAwait(false);
        }

        private async Task<T> GetTask(IUiDispatcher dispatcher = null)
        {
            var resultTaskSource = GetTaskSource(out bool created);
            if (created)
            {
                try
                {
                    // A factory exception faults the shared source, so every joined caller sees
                    // the same exception, and it is rethrown to the caller that started the run.
                    var runResult = dispatcher != null ? dispatcher.Invoke(taskFactory) : taskFactory();
                    resultTaskSource.TrySetResult(await runResult.ConfigureAwait(false));
                }
                catch (Exception exc)
                {
                    resultTaskSource.TrySetException(exc);
                    throw;
                }
                finally
                {
                    // The reset happens only after the result is set, so a caller arriving in
                    // between still receives the finished result.
                    if (autoReset)
                    {
                        lock (taskSourceLock)
                        {
                            taskSource = null;
                        }
                    }
                }
            }

            // The caller that ran the factory also awaits the source, which by then is already
            // complete.
            return await resultTaskSource.Task;
        }

        private TaskCompletionSource<T> GetTaskSource(out bool created)
        {
            lock (taskSourceLock)
            {
                if (taskSource == null)
                {
                    taskSource = new TaskCompletionSource<T>();
                    created = true;
                }
                else
                {
                    created = false;
                }

                return taskSource;
            }
        }
    }
}
