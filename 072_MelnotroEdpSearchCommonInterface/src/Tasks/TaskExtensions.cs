/*
 * Lets callers write "await task.ConfigureScheduler(s)" so the code after the await resumes on
 * scheduler s. There is one overload for Task and one for Task<TResult>.
 */
namespace Melnotro.Edp.Search.Common.Interfaces.Tasks;

public static class TaskExtensions
{
    public static SchedulerTaskAwaitable ConfigureScheduler(this Task task, TaskScheduler scheduler)
    {
        return new SchedulerTaskAwaitable(task, scheduler);
    }

    public static SchedulerTaskAwaitable<TResult> ConfigureScheduler<TResult>(this Task<TResult> task, TaskScheduler scheduler)
    {
        return new SchedulerTaskAwaitable<TResult>(task, scheduler);
    }
}
