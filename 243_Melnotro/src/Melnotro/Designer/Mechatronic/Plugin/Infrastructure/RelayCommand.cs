/*
 * Adapts delegates to WPF's ICommand. RelayCommand<T> casts the untyped command parameter to T and
 * forwards CanExecute and Execute to the stored predicate and action. SimpleCommand wraps
 * parameterless delegates by ignoring the parameter. While an Execute call runs, the static
 * RelayCommandState.InProgress flag is true, and a finally block resets it even when the action
 * throws. CanExecuteChanged subscribers are handed to CommandManager.RequerySuggested, so
 * re-evaluation follows WPF's global requery cycle.
 */
using System;
using System.Windows.Input;

namespace Melnotro.Designer.Mechatronic.Plugin.Infrastructure
{
    public class RelayCommand<T> : ICommand
    {
        readonly Action<T> execute;
        /// <summary>
        /// Null means the command can always execute; CanExecuteChanged subscriptions are then
        /// ignored, because the answer never changes.
        /// </summary>
        readonly Predicate<T> canExecute;

        public RelayCommand(Action<T> execute) : this(execute, null) { }

        public RelayCommand(Action<T> execute, Predicate<T> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            this.execute = execute;
            this.canExecute = canExecute;
        }

        [System.Diagnostics.DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            return OnCanExecute(parameter);
        }

        public void Execute(object parameter)
        {
            RelayCommandState.InProgress = true;
            try
            {
                OnExecute(parameter);
            }
            finally
            {
                RelayCommandState.InProgress = false;
            }
        }

        public event EventHandler CanExecuteChanged
        {
            add
            {
                if (canExecute == null)
                    return;

                CommandManager.RequerySuggested += value;
            }
            remove
            {
                if (canExecute == null)
                    return;

                CommandManager.RequerySuggested -= value;
            }
        }

        /// <summary>
        /// This asks CommandManager to raise RequerySuggested for every command, not only this one.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            CommandManager.InvalidateRequerySuggested();
        }

        protected virtual bool OnCanExecute(object parameter)
        {
            // The cast throws when the parameter isn't a T, and also when it is null and T is a
            // non-nullable value type.
            return (canExecute == null) ? true : canExecute((T)parameter);
        }

        protected virtual void OnExecute(object parameter)
        {
            execute((T)parameter);
        }
    }

    public class RelayCommandState
    {
        /// <summary>
        /// The setter is internal, so only code in this assembly, here Execute, can change the
        /// flag.
        /// </summary>
        public static bool InProgress { get; internal set; }
    }

    public class SimpleCommand : RelayCommand<object>
    {
        public SimpleCommand(Action execute) : this(execute, null)
        {
        }

        /// <summary>
        /// A null execute becomes a null Action&lt;object&gt;, so the base constructor still throws
        /// ArgumentNullException.
        /// </summary>
        public SimpleCommand(Action execute, Func<bool> canExecute) :
            base(execute != null ? new Action<object>((obj) => execute()) : null, canExecute != null ? new Predicate<object>((o) => canExecute()) : null)
        {
        }
    }
}
