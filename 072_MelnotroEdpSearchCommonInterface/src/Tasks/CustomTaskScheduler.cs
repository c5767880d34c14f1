using System.Diagnostics;

namespace Melnotro.Edp.Search.Common.Interfaces.Tasks;

/// <summary>
/// A scheduler that starts dedicated background threads on demand, up to maxThreads. A thread exits
/// after 10 seconds with no work.
/// </summary>
public class CustomTaskScheduler : TaskScheduler
{
    // Indicates whether the current thread is processing work items.
    [ThreadStatic]
    private static bool processingTasks;
    // The list of tasks to be executed  
    private readonly LinkedList<Task> tasks = new LinkedList<Task>();
    // The number of threads the scheduler should use.
    private readonly int maxThreads;
    // The worker thread index number
    private static int counter;

    //idle threads time to live in milliseconds
    private const int MaxThreadIdleTime = 10000;

    private readonly ThreadPriority priority;

    private int workThreads;

    private const int MinThreads = 1;

    /// <summary>Initializes an instance of the CustomTaskScheduler class with the specified concurrency level.</summary>
    /// <param name="maxThreads">The maximum number of threads to use to execute tasks. Values below 1 are treated as 1.</param>
    public CustomTaskScheduler(int maxThreads = 0, ThreadPriority priority = ThreadPriority.Normal)
    {
        if (maxThreads < MinThreads)
        {
            maxThreads = MinThreads;
        }
        this.maxThreads = maxThreads;
        this.priority = priority;
    }

    /// <summary>
    /// Moves a queued task to the front so it runs next. It returns false if the task has already
    /// been taken or was never queued.
    /// </summary>
    public bool Prioritize(Task task)
    {
        lock (tasks)
        {
            var item = tasks.Find(task);
            if (item != null)
            {
                tasks.Remove(item);
                tasks.AddFirst(item);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Moves a queued task to the back of the queue. It returns false if the task is not queued.
    /// </summary>
    public bool Deprioritize(Task task)
    {
        lock (tasks)
        {
            var item = tasks.Find(task);
            if (item != null)
            {
                tasks.Remove(item);
                tasks.AddLast(item);
                return true;
            }
        }
        return false;
    }

    private void AddTask(Task task)
    {
        lock (tasks)
        {
            tasks.AddLast(task);
            // The count is read under the tasks lock. A thread that is about to exit may still be
            // counted, but it rechecks the queue under the same lock once it leaves the count.
            if (Interlocked.CompareExchange(ref workThreads, 0, 0) < maxThreads)
            {
                StartNewThread();
            }
            return;
        }
    }

    private bool RemoveTask(Task task)
    {
        lock (tasks)
        {
            return tasks.Remove(task);
        }
    }

    private Task GetTask()
    {
        lock (tasks)
        {
            if (tasks.Count == 0)
            {
                return null;
            }

            var task = tasks.First.Value;
            tasks.RemoveFirst();
            return task;
        }
    }

    private void StartNewThread()
    {
        // The increment happens before the thread starts so that AddTask's check counts this
        // thread straight away.
        Interlocked.Increment(ref workThreads);
        var thread = new Thread(() =>
        {
            processingTasks = true;
            try
            {
                var stopwatch = new Stopwatch();
                stopwatch.Start();
                // The idle timer restarts after each task. The loop therefore ends only after 10
                // seconds without work, and the thread then exits.
                while (stopwatch.ElapsedMilliseconds < MaxThreadIdleTime)
                {
                    var task = GetTask();
                    if (task == null)
                    {
                        // Short polling sleep. An idle thread wakes about once a millisecond until
                        // it times out.
                        Thread.Sleep(1);
                    }
                    else
                    {
                        TryExecuteTask(task);
                        stopwatch.Restart();
                    }
                }
                stopwatch.Stop();
            }
            finally
            {
                // The thread is making itself unavailable for work
                processingTasks = false;
                lock (tasks)
                {
                    Interlocked.Decrement(ref workThreads);
                    if (tasks.Count > 0 && Interlocked.CompareExchange(ref workThreads, 0, 0) < maxThreads)
                    {
                        StartNewThread();
                    }
                }
            }

        })
        {
            // These are background threads, so they never keep the process alive.
            Priority = priority,
            IsBackground = true,
            Name = "Caching thread " + Interlocked.Increment(ref counter)
        };
        thread.Start();
    }

    /// <summary>Queues a task to the scheduler.</summary>
    /// <param name="task">The task to be queued.</param>
    protected override void QueueTask(Task task)
    {
        AddTask(task);
    }

    /// <summary>
    /// Attempts to dequeue a Task that was previously queued to this scheduler.
    /// </summary>
    /// <param name="task">The Task to be dequeued.</param>
    /// <returns>Whether the Task could be found and removed from the scheduler.</returns>
    protected override bool TryDequeue(Task task)
    {
        return RemoveTask(task);
    }

    /// <summary>Gets the maximum concurrency level this scheduler is able to support.</summary>
    public override int MaximumConcurrencyLevel => maxThreads;

    /// <summary>Determines whether the provided Task can be executed synchronously in this call.</summary>
    /// <param name="task">The Task to be executed.</param>
    /// <param name="taskWasPreviouslyQueued">Whether the Task was previously queued to the scheduler.</param>
    /// <returns>A Boolean that is true if task was successfully executed, false if it was not.</returns>
    protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
    {
        // If this thread isn't already processing a task, we don't support inlining
        if (!processingTasks)
        {
            return false;
        }

        // If the task was previously queued, remove it from the queue
        if (taskWasPreviouslyQueued)
        {
            // The task must leave the queue before it runs, so a worker cannot run it a second
            // time.
            return TryDequeue(task) && TryExecuteTask(task);
        }

        return TryExecuteTask(task);
    }

    /// <summary>Gets for debugger support the tasks scheduled to this scheduler. </summary>
    /// <returns>An enumerable of all tasks queued to this scheduler.</returns>
    /// <exception cref="System.NotSupportedException"></exception>
    protected override IEnumerable<Task> GetScheduledTasks()
    {
        // This makes only one attempt to take the lock, so the debugger is never blocked. If the
        // lock is busy it throws NotSupportedException, which the TaskScheduler contract allows.
        var lockTaken = false;
        try
        {
            Monitor.TryEnter(tasks, ref lockTaken);
            if (lockTaken)
            {
                // The live list is returned, not a snapshot, and the lock is released before the
                // caller enumerates it.
                return tasks;
            }
            throw new NotSupportedException();
        }
        finally
        {
            if (lockTaken)
            {
                Monitor.Exit(tasks);
            }
        }
    }
}
