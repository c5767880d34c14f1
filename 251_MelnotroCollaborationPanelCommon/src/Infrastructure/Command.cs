/*
 * An ICommand for WPF bindings that wraps a delegate and an optional predicate. Execute runs the
 * delegate. CanExecute returns the predicate's answer, or true when no predicate was given.
 * CanExecuteChanged forwards to CommandManager.RequerySuggested, so WPF re-queries CanExecute on
 * its own schedule instead of on explicit raises.
 */
using System;
using System.Windows.Input;

namespace Melnotro.CollaborationPanel.Common.Infrastructure
{
    public class Command : ICommand
    {
        private readonly Action<object> action;
        private readonly Func<object, bool> canExecute;

        public Command(Action<object> action, Func<object, bool> canExecute = null)
        {
            this.action = action;
            this.canExecute = canExecute;
        }

        /// <summary>
        /// Adapts a parameterless action by ignoring the command parameter.
        /// </summary>
        public Command(Action action, Func<object, bool> canExecute = null)
            : this(p => action.Invoke(), canExecute)
        { 
        }

        /// <summary>
        /// Exceptions thrown by the action propagate to the caller.
        /// </summary>
        public void Execute(object parameter)
        {
            try
            {
                this.action.Invoke(parameter);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public bool CanExecute(object parameter)
        {
            // A null predicate makes the command always executable.
            return this.canExecute?.Invoke(parameter) ?? true;
        }

        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }
    }
}
