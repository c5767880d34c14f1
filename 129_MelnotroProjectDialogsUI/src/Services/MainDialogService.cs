/*
 * Wraps a window as the project dialog and shows it modally, with message boxes alongside.
 * Commands store a value in Result and then close the window, so Show reports success only when
 * Result is non-null once ShowDialog returns. In test mode Show prints a line and ends the process
 * with exit code 1 instead of opening the window. MessageBoxService forwards to the shared
 * MessageBox helpers with fixed or given captions.
 */
using System;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces;

namespace Melnotro.ProjectDialogs.UI.Services
{
    public class MainDialogService : IMainDialogService
    {
        private readonly IDefaultsProvider defaultsProvider;
        private Window dialog;

        public MainDialogService(IDefaultsProvider defaultsProvider)
        {
            this.defaultsProvider = defaultsProvider;
        }

        public object Dialog
        {
            get => dialog;
            // Dialog must be set before Show, Close or Hide, and the cast throws
            // InvalidCastException for any value that is not a Window.
            set => dialog = (Window)value;
        }

        public object Result { get; set; }

        public virtual bool Show()
        {
            if (defaultsProvider.GetInTestMode())
            {
                Console.WriteLine($"{nameof(ProjectDialogs)} - Running modal dialog");
                Environment.Exit(1);
            }
            dialog.ShowDialog();
            return Result != null;
        }

        public void Close()
        {
            dialog.Close();
        }

        public void Hide()
        {
            dialog.Hide();
        }
    }

    class MessageBoxService : IMessageBoxService
    {
        public void ShowInfo(string message)
        {
            MessageBox.ShowInfo(message, "Information");
        }

        public bool ConfirmNoYes(string message, object ownerWindow)
        {
            // An owner that is not a Window becomes null through as, and == true turns a null or
            // false answer into false.
            return MessageBox.ConfirmNoYes(message, "Confirm", ownerWindow as Window) == true;
        }

        public bool ConfirmNoYes(string caption, string message, object ownerWindow)
        {
            return MessageBox.ConfirmNoYes(message, caption, ownerWindow as Window) == true;
        }

        public void ShowWarning(string caption, string message, object ownerWindow)
        {
            MessageBox.Show(message, caption, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning, ownerWindow as Window);
        }
    }
}
