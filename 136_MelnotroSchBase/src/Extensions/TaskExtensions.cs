using System;
using System.Threading.Tasks;

namespace Melnotro.Sch.Base.Extensions
{
    public static class TaskExtensions
    {
        /// <summary>
        /// Does basically the same as the task.Wait() method, but in addition returns the actually rethrowable exception.
        /// </summary>
        public static Exception GetExceptionToRethrow(this Task task)
        {
            // Task.Exception does not block; it is null unless the task has faulted, and then null
            // is returned.
            var aggregatedException = task.Exception;
            return aggregatedException?.GetExceptionToRethrow();
        }
    }
}
