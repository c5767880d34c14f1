/*
 * Queued tasks wait in a linked list guarded by its own lock. QueueTask starts a thread-pool work
 * item only while fewer than the limit are active, and each work item drains the list in order
 * until it is empty. A task may run inline only on a thread that is already draining.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Dxp.Edms.InUseManager.Threading
{
    /// <summary>
    /// Runs queued tasks on the thread pool with at most the given number running at once (one:
    /// the in-use processor's requests run one after another, in order).
    /// </summary>
    public class LimitedConcurrencyLevelTaskScheduler : TaskScheduler
    {
        /// <summary>
        /// ThreadStatic, so only the pool thread running ProcessItems sees true; every other thread
        /// is refused inlining.
        /// </summary>
        [ThreadStatic]
        private static bool currentThreadIsProcessingItems;

        private readonly LinkedList<Task> tasks = new LinkedList<Task>();
        private readonly int maxDegreeOfParallelism;
        /// <summary>
        /// The number of ProcessItems work items that are queued or running. It is read and changed
        /// only under the tasks lock and never exceeds maxDegreeOfParallelism.
        /// </summary>
        private int delegatesQueuedOrRunning;

        public LimitedConcurrencyLevelTaskScheduler(int maxDegreeOfParallelism)
        {
            if (maxDegreeOfParallelism < 1) throw new ArgumentOutOfRangeException(nameof(maxDegreeOfParallelism));
            this.maxDegreeOfParallelism = maxDegreeOfParallelism;
        }

        public sealed override int MaximumConcurrencyLevel => maxDegreeOfParallelism;

        protected sealed override void QueueTask(Task task)
        {
            lock (tasks)
            {
                tasks.AddLast(task);
                // With a limit of 1, a task queued while a drain loop runs only joins the list,
                // and that loop picks it up next.
                if (delegatesQueuedOrRunning < maxDegreeOfParallelism)
                {
                    ++delegatesQueuedOrRunning;
                    ThreadPool.UnsafeQueueUserWorkItem(_ => ProcessItems(), null);
                }
            }
        }

        private void ProcessItems()
        {
            currentThreadIsProcessingItems = true;
            try
            {
                while (true)
                {
                    Task item;
                    lock (tasks)
                    {
                        if (tasks.Count == 0)
                        {
                            // The decrement happens under the same lock as the empty check. So
                            // QueueTask either sees this worker still counted, and the worker
                            // drains the new task, or it starts a fresh worker.
                            --delegatesQueuedOrRunning;
                            break;
                        }
                        item = tasks.First.Value;
                        tasks.RemoveFirst();
                    }
                    // Runs outside the lock so that QueueTask and other workers aren't blocked
                    // while a task executes.
                    TryExecuteTask(item);
                }
            }
            finally
            {
                currentThreadIsProcessingItems = false;
            }
        }

        protected sealed override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            if (!currentThreadIsProcessingItems) return false;
            // If a queued task is no longer in the list, a worker has already taken it, so
            // inlining is refused.
            if (taskWasPreviouslyQueued && !TryDequeue(task)) return false;
            return TryExecuteTask(task);
        }

        protected sealed override bool TryDequeue(Task task)
        {
            lock (tasks) return tasks.Remove(task);
        }

        protected sealed override IEnumerable<Task> GetScheduledTasks()
        {
            lock (tasks) return tasks.ToArray();
        }
    }
}
