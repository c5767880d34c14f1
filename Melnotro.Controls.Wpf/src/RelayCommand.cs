/*
 * Wraps delegates as WPF commands. RelayCommand<T> turns the command parameter into a T before
 * calling its predicate and action; a parameter that is not a T becomes default(T). RelayCommand
 * adapts parameterless delegates onto it. CanExecuteChanged is routed through
 * CommandManager.RequerySuggested, so WPF's own requery decides when CanExecute is asked again,
 * and RaiseCanExecuteChanged forces such a requery.
 */
using System;
using System.Windows.Input;

namespace Melnotro.Controls.Wpf
{
    /// <summary>An ICommand over an action with or without the command parameter.</summary>
    public class RelayCommand : RelayCommand<object>
    {
        public RelayCommand(Action<object> execute, Predicate<object> canExecute = null)
            : base(execute, canExecute)
        {
        }

        /// <summary>
        /// The base receives a lambda that is never null, so its own null check cannot catch a
        /// missing action; this constructor checks it after the base has run.
        /// </summary>
        public RelayCommand(Action execute, Func<bool> canExecute = null)
            : base(_ => execute(), canExecute == null ? (Predicate<object>)null : _ => canExecute())
        {
            if (execute == null)
                throw new ArgumentNullException(nameof(execute));
        }
    }

    /// <summary>
    /// An ICommand whose action takes the command parameter as <typeparamref name="T"/>; with
    /// <c>executeOnce</c> it runs the first time only and cannot execute afterwards.
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> execute;
        private readonly Predicate<T> canExecute;
        private readonly bool executeOnce;
        private bool executed;

        public RelayCommand(Action<T> execute, Predicate<T> canExecute = null, bool executeOnce = false)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute;
            this.executeOnce = executeOnce;
        }

        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        /// <summary>
        /// Once a run-once command has executed, this is false whatever the predicate says.
        /// </summary>
        public bool CanExecute(object parameter) => !(executeOnce && executed) && (canExecute == null || canExecute(Cast(parameter)));

        public void Execute(object parameter)
        {
            if (executeOnce)
            {
                if (executed)
                    return;
                // The flag is set before the action runs, so an action that throws still counts as
                // the single run.
                executed = true;
            }
            execute(Cast(parameter));
        }

        public void RaiseCanExecuteChanged() => CommandManager.InvalidateRequerySuggested();

        private static T Cast(object parameter) => parameter is T t ? t : default(T);
    }
}
