/*
 * Wraps a parameterless action as a WPF command whose can-execute changes are announced through
 * CommandManager's global requery, with an optional latch that lets the action run only once.
 */
using System;
using System.Windows.Input;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// An ICommand over an action without parameter and an optional can-execute test; with
    /// <c>executeOnce</c> it runs the first time only and cannot execute afterwards.
    /// </summary>
    public class SimpleCommand : ICommand
    {
        private readonly Action execute;
        private readonly Func<bool> canExecute;
        private readonly bool executeOnce;
        private bool executed;

        public SimpleCommand(Action execute, Func<bool> canExecute = null, bool executeOnce = false)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute;
            this.executeOnce = executeOnce;
        }

        /// <summary>
        /// Handlers join the global RequerySuggested event, so they fire on any WPF requery or on
        /// any command's RaiseCanExecuteChanged, not only this one's.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(object parameter) => !(executeOnce && executed) && (canExecute == null || canExecute());

        public void Execute(object parameter)
        {
            if (executeOnce)
            {
                if (executed)
                    return;
                // The latch is set before the action runs, so an exception or a reentrant call
                // still leaves the command spent.
                executed = true;
            }
            execute();
        }

        public void RaiseCanExecuteChanged() => CommandManager.InvalidateRequerySuggested();
    }
}
