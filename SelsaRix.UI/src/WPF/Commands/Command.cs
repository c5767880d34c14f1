using System;
using System.Windows.Input;

namespace SelsaRix.UI.WPF.Commands
{
    /// <summary>
    /// A WPF command that always runs its action.
    /// </summary>
    public class Command : ICommand
    {
        private readonly Action execute;

        public Command(Action execute)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        /// <summary>
        /// Never raised: the command can always run.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => execute();
    }
}
