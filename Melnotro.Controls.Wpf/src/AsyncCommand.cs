using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Melnotro.Controls.Wpf
{
    /// <summary>A task command without a parameter.</summary>
    public class AsyncCommand : AsyncCommand<object>
    {
        public AsyncCommand(Func<Task> execute, Func<bool> canExecute = null, bool parallelExecuting = false, bool canBeCanceled = true)
            : base(execute == null ? (Func<object, Task>)null : _ => execute(),
                canExecute == null ? (Func<object, bool>)null : _ => canExecute(), parallelExecuting, canBeCanceled)
        {
        }
    }

    /// <summary>
    /// An ICommand over a task that takes the command parameter as <typeparamref name="T"/>. Unless
    /// <c>parallelExecuting</c> is set, it cannot run again while a run is under way.
    /// </summary>
    public class AsyncCommand<T> : ICommand
    {
        private readonly Func<T, Task> execute;
        private readonly Func<T, bool> canExecute;
        private readonly bool parallelExecuting;
        private int runningCount;
        private EventHandler canExecuteChanged;

        /// <param name="execute">The run; a command without one can never execute.</param>
        /// <param name="canBeCanceled">
        /// Whether a run may be cancelled. This command hands its runs no cancellation token, so
        /// the value is taken from callers but changes nothing.
        /// </param>
        public AsyncCommand(Func<T, Task> execute, Func<T, bool> canExecute = null, bool parallelExecuting = false, bool canBeCanceled = true)
        {
            this.execute = execute;
            this.canExecute = canExecute;
            this.parallelExecuting = parallelExecuting;
        }

        /// <summary>Whether the code after a run resumes on the context that started it.</summary>
        public bool ContinueOnCallerContext { get; set; }

        public event EventHandler CanExecuteChanged
        {
            add
            {
                canExecuteChanged += value;
                CommandManager.RequerySuggested += value;
            }
            remove
            {
                canExecuteChanged -= value;
                CommandManager.RequerySuggested -= value;
            }
        }

        public bool CanExecute(object parameter)
        {
            if (execute == null || (!parallelExecuting && Volatile.Read(ref runningCount) > 0))
                return false;
            return canExecute == null || canExecute(Cast(parameter));
        }

        public void Execute(object parameter)
        {
            _ = ExecuteAsync(parameter);
        }

        /// <summary>Runs the task when the command can execute; a finished task otherwise.</summary>
        public async Task ExecuteAsync(object parameter)
        {
            if (!CanExecute(parameter))
                return;

            // The end of the run is announced on the caller's context, where the bound controls live.
            SynchronizationContext callerContext = SynchronizationContext.Current;
            Interlocked.Increment(ref runningCount);
            RaiseCanExecuteChanged();
            try
            {
                await execute(Cast(parameter)).ConfigureAwait(ContinueOnCallerContext);
            }
            finally
            {
                Interlocked.Decrement(ref runningCount);
                if (callerContext != null && SynchronizationContext.Current != callerContext)
                    callerContext.Post(_ => RaiseCanExecuteChanged(), null);
                else
                    RaiseCanExecuteChanged();
            }
        }

        public void RaiseCanExecuteChanged()
        {
            canExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        private static T Cast(object parameter) => parameter is T t ? t : default(T);
    }
}
