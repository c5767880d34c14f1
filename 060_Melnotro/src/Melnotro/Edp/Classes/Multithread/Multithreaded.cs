#nullable enable
namespace Melnotro.Edp.Classes.Multithread
{
    using System.Collections.Generic;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Threading.Tasks;
    using DXP;
    using EDP.Common.GlobalConstants;

    /// <summary>
    /// Runs a loop body over an index range, in parallel when available, while the calling thread
    /// keeps synchronizing.
    /// </summary>
    public class Multithreaded
    {
        [System.Flags]
        public enum Flags
        {
            eSyncDuringWait = 0x1,
            eLastInForeground = 0x2,
            eAllInForeground = 0x4,
            eDoProcessMessages = 0x8
        };

        /// <summary>
        /// Calls the iterator for every index from the low to the high bound. When multithreading is available and not all
        /// iterations are forced into the foreground, the iterations run as parallel tasks and are waited for.
        /// </summary>
        /// <param name="aLowInclusive">Loop starting index.</param>
        /// <param name="aHighInclusive">Loop end index.</param>
        /// <param name="aIteratorEvent">Delegate called with each index.</param>
        /// <param name="aFlags">Wait and finish flags</param>
        /// <param name="aCheckStatusEvent">Optional status check passed on to the wait.</param>
        public static void ForLoop(int aLowInclusive, int aHighInclusive, System.Action<int> aIteratorEvent, Flags aFlags = Flags.eSyncDuringWait, System.Func<bool>? aCheckStatusEvent = null)
        {
            // An empty range returns before any global multithreading state is changed.
            if (aHighInclusive < aLowInclusive)
            {
                return;
            }

            // The flag is set for the whole loop, and the finally block clears it again even if an
            // iteration throws.
            GlobalVars.ClientAPI.SetMultithreadingInUse(true);
            try
            {
                // Without the multithreading feature, or with eAllInForeground, every iteration
                // runs in order on the calling thread.
                if (EDP.GlobalVars.ProductFeatures.GetSystemFeatures().Multithreading() && !aFlags.HasFlag(Flags.eAllInForeground))
                {
                    // The disable-clear flag stays on while the parallel tasks run and waits are
                    // in progress. The finally block turns it off again.
                    GlobalVars.ClientAPI.SetDisableClearFlag(true);
                    try
                    {
                        RunInParlell();
                    }
                    finally
                    {
                        GlobalVars.ClientAPI.SetDisableClearFlag(false);
                    }
                }
                else
                {
                    for (var i = aLowInclusive; i <= aHighInclusive; i++)
                    {
                        aIteratorEvent(i);
                    }
                }
            }
            finally
            {
                GlobalVars.ClientAPI.SetMultithreadingInUse(false);
            }

            void RunInParlell()
            {
                var top = aHighInclusive;
                // With eLastInForeground the final index runs on the calling thread, after the
                // other tasks have been started.
                if (aFlags.HasFlag(Flags.eLastInForeground))
                {
                    top--;
                }

                var tasks = new List<Task>();
                for (var i = aLowInclusive; i <= top; i++)
                {
                    // The copy gives each lambda its own index. Capturing the loop variable itself
                    // would let tasks see later values.
                    var v = i; // must capture inline
                    tasks.Add(Task.Run(() => aIteratorEvent(v)));
                }

                if (aFlags.HasFlag(Flags.eLastInForeground))
                {
                    aIteratorEvent(aHighInclusive);
                }

                if (aFlags.HasFlag(Flags.eSyncDuringWait))
                {
                    // Message processing and the status callback are used only on the main thread.
                    // On other threads the wait runs without them.
                    if (Utils.IsMainThread)
                    {
                        WaitForAllWithSync(tasks, aFlags.HasFlag(Flags.eDoProcessMessages), aCheckStatusEvent);
                    }
                    else
                    {
                        // we can't sync back with the main thread, so just ignore that 
                        // option (it would most likely lock up the message loop would be my guess)
                        WaitForAllWithSync(tasks, false, null);
                    }
                }
                else
                {
                    WaitForAllWithSync(tasks, false, null);
                }
            }
        }

        /// <summary>
        /// Wait for the tasks to complete, however, be aware that some tasks may
        /// need to do a synch with the main thread before they can complete.
        /// </summary>
        /// <param name="tasks">tasks to wait for</param>
        public static void WaitForAllWithSync(List<Task> tasks, bool doProcessMessages = true, System.Func<bool>? aCheckStatus = null)
        {
            // Exceptions thrown while polling are kept and the polling continues. Only the last
            // one is rethrown, after all tasks have finished.
            System.Exception? lastException = null;

            // Main-thread wakeup stays disabled for the whole wait. The finally block re-enables
            // it even on error.
            GlobalVars.ClientAPI.DisableMainThreadWakeup();
            try
            {
                // Busy-polls until every task is completed, whether it ran to completion, faulted
                // or was canceled.
                for (; ; )
                {
                    try
                    {
                        var finished = 0;
                        foreach (var task in tasks)
                        {
                            if (task.IsCompleted)
                            {
                                finished++;
                            }
                        }

                        if (finished == tasks.Count)
                        {
                            break;
                        }

                        // sync with other threads
                        if (Utils.IsMainThread)
                        {
                            // CheckSynchronize runs on the main thread so tasks that are waiting
                            // on the main thread can go on. Without it those tasks could never
                            // complete.
                            GlobalVars.ClientAPI.CheckSynchronize();
                            if (doProcessMessages)
                            {
                                GlobalVars.ClientAPIAgile.ProcessMessage();
                            }

                            // The tasks cannot be stopped, so the wait goes on whatever it answers.
                            aCheckStatus?.Invoke();
                        }
                        else
                        {
                            // dont spin this impossibly fast
                            Thread.Sleep(1);
                        }
                    }
                    catch (System.Exception e)
                    {
                        lastException = e;
                    }
                }
            }
            finally
            {
                GlobalVars.ClientAPI.EnableMainThreadWakeup();
            }

            // Task faults take precedence and the first faulted task's AggregateException is
            // thrown. Polling exceptions are thrown only if no task faulted.
            foreach (var task in tasks)
            {
                if (task.Exception != null)
                {
                    // Throwing the AggregateException this way resets its stack trace.
                    throw task.Exception;
                }
            }

            if (lastException != null)
            {
                throw lastException;
            }
        }
    }
}
