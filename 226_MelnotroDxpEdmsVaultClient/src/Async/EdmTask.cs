using System;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Dxp.Edms.VaultClient.Async
{
    /// <summary>
    /// Runs a vault client's worker in the background and reports its end to the call's result, on
    /// the UI thread's context when asked to and one was captured.
    /// </summary>
    internal sealed class EdmTask<T>
    {
        private readonly Func<T> action;
        private readonly EdmAsyncResult<T> result;
        private readonly bool reportOnUIThread;

        public EdmTask(Func<T> action, EdmAsyncResult<T> result, bool reportOnUIThread)
        {
            this.action = action;
            this.result = result;
            this.reportOnUIThread = reportOnUIThread;
        }

        public void Start() => Task.Run(action).ContinueWith(Report, TaskScheduler.Default);

        private void Report(Task<T> task)
        {
            SynchronizationContext context = reportOnUIThread ? EdmsExtensions.UISynchronizationContext : null;
            if (context == null)
                Complete(task);
            else
                context.Post(_ => Complete(task), null);
        }

        private void Complete(Task<T> task)
        {
            if (task.IsCanceled)
                result.OnTaskCanceled();
            else if (task.IsFaulted)
                result.OnTaskFaulted(task.Exception.GetBaseException());
            else
                result.OnTaskSucceeded(task.Result);
        }
    }
}
