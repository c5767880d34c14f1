using System.Threading.Tasks;

namespace Melnotro.Common.Wpf
{
    public static class TaskExtensions
    {
        /// <summary>
        /// Lets the task run on without being awaited; its failure is observed, so it does not
        /// surface later as an unobserved task exception.
        /// </summary>
        public static void FireAndForget(this Task task)
        {
            task.ContinueWith(t => _ = t.Exception, TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
