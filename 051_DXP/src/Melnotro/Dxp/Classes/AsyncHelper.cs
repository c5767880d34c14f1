/*
 * Runs an async delegate to completion on the calling thread. A private synchronization context is
 * installed, the delegate is posted to it, and the thread then pumps that context's queue. Awaits
 * use ConfigureAwait(true), so their continuations come back through Post and run on this same
 * thread. The loop stops when the delegate's finally block posts a stop item. An exception from
 * the delegate is rethrown with its original stack trace, and the previous context is restored in
 * every case.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Dxp.Classes
{
    public static class AsyncHelper
    {
        public static void RunSync(Func<Task> task)
        {
            var oldContext = SynchronizationContext.Current;
            var exclusiveContext = new ExclusiveSynchronizationContext();
            SynchronizationContext.SetSynchronizationContext(exclusiveContext);
            // Post only queues the delegate; it first runs inside BeginMessageLoop below, on this
            // thread.
            exclusiveContext.Post(async _ =>
            {
                try
                {
                    await task().ConfigureAwait(true);
                }
                catch (Exception ex)
                {
                    exclusiveContext.InnerException = ex;
                }
                finally
                {
                    // Stopping is itself a queued item, so items already queued ahead of it still
                    // run before the loop exits.
                    exclusiveContext.EndMessageLoop();
                }
            }, null);
            try
            {
                exclusiveContext.BeginMessageLoop();
            }
            finally
            {
                // Restores the caller's context even when BeginMessageLoop rethrows the delegate's
                // exception.
                SynchronizationContext.SetSynchronizationContext(oldContext);
            }
        }

        public static T RunSync<T>(Func<Task<T>> task)
        {
            var oldContext = SynchronizationContext.Current;
            var exclusiveContext = new ExclusiveSynchronizationContext();
            SynchronizationContext.SetSynchronizationContext(exclusiveContext);
            // The posted delegate writes this on the pumping thread before the loop ends, so the
            // read after BeginMessageLoop sees the final value.
            T result = default;
            exclusiveContext.Post(async _ =>
            {
                try
                {
                    result = await task().ConfigureAwait(true);
                }
                catch (Exception ex)
                {
                    exclusiveContext.InnerException = ex;
                }
                finally
                {
                    exclusiveContext.EndMessageLoop();
                }
            }, null);
            try
            {
                exclusiveContext.BeginMessageLoop();
                return result;
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(oldContext);
            }
        }

        private class ExclusiveSynchronizationContext : SynchronizationContext
        {
            /// <summary>
            /// Only the item queued by EndMessageLoop writes this, and it runs inside
            /// BeginMessageLoop, so it is read and written on one thread.
            /// </summary>
            private bool done;
            public Exception InnerException { get; set; }
            readonly AutoResetEvent workItemsWaiting = new AutoResetEvent(false);
            readonly ConcurrentQueue<Tuple<SendOrPostCallback, object>> items =
                new ConcurrentQueue<Tuple<SendOrPostCallback, object>>();

            public override void Send(SendOrPostCallback d, object state)
            {
                throw new NotSupportedException();
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                items.Enqueue(Tuple.Create(d, state));
                workItemsWaiting.Set();
            }

            public void EndMessageLoop()
            {
                Post(_ => done = true, null);
            }

            public void BeginMessageLoop()
            {
                while (!done)
                {
                    Tuple<SendOrPostCallback, object> task;
                    // The queue is drained before waiting again, so several Sets collapsing into
                    // one AutoResetEvent signal lose no item.
                    if (items.TryDequeue(out task) && task != null)
                    {
                        task.Item1(task.Item2);
                        // Checked after every item, so the loop rethrows as soon as the delegate
                        // records a failure.
                        if (InnerException != null) // the method threw an exeption
                        {
                            ExceptionDispatchInfo.Capture(InnerException).Throw();
                        }
                    }
                    else
                    {
                        workItemsWaiting.WaitOne();
                    }
                }
            }

            public override SynchronizationContext CreateCopy()
            {
                // Returns the same instance, so code that copies the context still posts into this
                // queue.
                return this;
            }
        }
    }
}
