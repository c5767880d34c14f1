using System;
using System.Threading.Tasks;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Sch.Base.Extensions;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Editors
{
    internal static class CmdRunnerExtensions
    {
        /// <summary>
        /// Asynchronous runners handle the wait themselves; otherwise the task is waited on
        /// synchronously and its failure is rethrown.
        /// </summary>
        public static void WaitForTaskCompletion(this ICmdRunner cmdRunner, Task task)
        {
            if (cmdRunner is IAsyncCmdRunner asyncCmdRunner)
            {
                asyncCmdRunner.WaitForTaskCompletion(task);
            }
            else
            {
                // A task that has already completed is not waited on; only a faulted one throws,
                // so a cancelled task returns here without error.
                if (task.IsCompleted)
                {
                    if (task.IsFaulted)
                    {
                        throw task.GetExceptionToRethrow();
                    }

                    return;
                }

                // there is potential deadlock here. If the task is already running, and
                // we are doing Wait on it and the UI thread, this task may potentially call back
                // into the UI thread (eg by invoking), and this would never be processed
                try
                {
                    task.Wait();
                }
                catch(AggregateException ex)
                {
                    // Unwraps the AggregateException that Wait raises, so callers see the failure
                    // itself.
                    throw ex.GetExceptionToRethrow();
                }
            }
        }

        public static T WaitForTaskCompletionGetResult<T>(this ICmdRunner cmdRunner, Task<T> task)
        {
            if (cmdRunner is IAsyncCmdRunner asyncCmdRunner)
            {
                return asyncCmdRunner.WaitForTaskCompletionGetResult(task);
            }
            else
            {
                cmdRunner.WaitForTaskCompletion(task);
                // Result does not block here, because the task has already completed or its
                // failure has been thrown.
                return task.Result;
            }
        }
    }
}
