using System;
using System.Windows.Input;

namespace PopupNotifications
{
    /// <summary>A popup's button: its text, whether it is the default one, and what it does.</summary>
    public class SimpleNotificationCommand : INotificationCommand, ICommand
    {
        private readonly Action action;

        public SimpleNotificationCommand(Action action)
        {
            this.action = action;
        }

        public string Header { get; set; }

        public bool IsDefault { get; set; }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => action != null;

        public void Execute(object parameter) => action?.Invoke();
    }
}
