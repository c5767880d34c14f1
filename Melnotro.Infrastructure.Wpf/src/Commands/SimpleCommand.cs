using System;
using System.Windows.Input;

namespace Melnotro.Infrastructure.Wpf.Commands
{
    /// <summary>
    /// An ICommand over an action without parameter and an optional can-execute test; WPF asks the
    /// test again whenever it requeries its commands.
    /// </summary>
    public class SimpleCommand : ICommand
    {
        private readonly Action execute;
        private readonly Func<bool> canExecute;

        public SimpleCommand(Action execute, Func<bool> canExecute = null)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(object parameter) => canExecute == null || canExecute();

        public void Execute(object parameter) => execute();
    }
}
