/*
 * Makes an awaited task resume on a chosen TaskScheduler. GetAwaiter hands back an awaiter whose
 * OnCompleted schedules the continuation with ContinueWith on that scheduler. If the task has
 * already finished, IsCompleted lets the await continue at once without scheduling. One variant
 * serves Task and one serves Task<TResult>.
 */
using System.Runtime.CompilerServices;

namespace Melnotro.Edp.Search.Common.Interfaces.Tasks;

public struct SchedulerTaskAwaitable
{
    private readonly SchedulerTaskAwaiter awaitable;

    public SchedulerTaskAwaitable(Task task, TaskScheduler scheduler)
    {
        awaitable = new SchedulerTaskAwaiter(task, scheduler);
    }

    public SchedulerTaskAwaiter GetAwaiter()
    {
        return awaitable;
    }

    public struct SchedulerTaskAwaiter : INotifyCompletion
    {
        private readonly Task task;
        private readonly TaskScheduler scheduler;

        public SchedulerTaskAwaiter(Task task, TaskScheduler scheduler)
        {
            this.task = task;
            this.scheduler = scheduler;
        }

        public void OnCompleted(Action continuation)
        {
            // ContinueWith without options runs on success, fault or cancellation alike, and
            // GetResult then surfaces the outcome.
            task.ContinueWith(x => continuation(), scheduler);
        }

        public bool IsCompleted => task.IsCompleted;

        /// <summary>
        /// Faults and cancellation are rethrown here, so an awaiting caller sees the task's
        /// outcome.
        /// </summary>
        public void GetResult()
        {
            task.GetAwaiter().GetResult();
        }
    }
}

public struct SchedulerTaskAwaitable<TResult>
{
    private readonly SchedulerTaskAwaiter awaitable;

    public SchedulerTaskAwaitable(Task<TResult> task, TaskScheduler scheduler)
    {
        awaitable = new SchedulerTaskAwaiter(task, scheduler);
    }

    public SchedulerTaskAwaiter GetAwaiter()
    {
        return awaitable;
    }

    public struct SchedulerTaskAwaiter : INotifyCompletion
    {
        private readonly Task<TResult> task;
        private readonly TaskScheduler scheduler;

        public SchedulerTaskAwaiter(Task<TResult> task, TaskScheduler scheduler)
        {
            this.task = task;
            this.scheduler = scheduler;
        }

        public void OnCompleted(Action continuation)
        {
            task.ContinueWith(x => continuation(), scheduler);
        }

        public bool IsCompleted => task.IsCompleted;

        /// <summary>
        /// Reads Result; a faulted or cancelled task surfaces here as an AggregateException.
        /// </summary>
        public TResult GetResult()
        {
            return task.Result;
        }
    }
}
