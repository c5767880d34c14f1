using System;
using System.Windows.Input;

namespace SelsaRix.UI.Commands
{
    /// <summary>
    /// A command that runs an action. With a canExecute function it can run only while that returns
    /// true; WPF asks again whenever the command manager requery fires.
    /// </summary>
    public class CustomCommand : ICommand
    {
        private readonly Action execute;
        private readonly Func<bool> canExecute;

        public CustomCommand(Action execute) : this(execute, null)
        {
        }

        public CustomCommand(Action execute, Func<bool> canExecute)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return canExecute == null || canExecute();
        }

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
            {
                execute();
            }
        }
    }
}
