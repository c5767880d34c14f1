/*
 * Backs the license-issue dialog with two commands. One opens the account page and then closes the
 * dialog. The other opens a documentation address read from product info and leaves the dialog
 * open. Closing works only after the view has assigned itself to Dialog.
 */
using System.Windows;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using DXP;
using RT_ClientServerInterface;

namespace Melnotro.Client.Dialogs.LicenseIssueDialog.ViewModels
{
    public class LicenseIssueDialogViewModel : NotifyPropertyChangedBase
    {
        private const string NavigateCommand = "Client:Navigate";
        private const string NavigateCommandParams = "Mode=Go|Address=";

        internal ICloseDialog Dialog { get; set; }

        private ICommand showDocumentationCommand;
        private ICommand openLMPageCommand;

        /// <summary>
        /// Each command is created on first access and then cached, so bindings always get the same
        /// instance.
        /// </summary>
        public ICommand ShowDocumentationCommand => showDocumentationCommand
                                                    ?? (showDocumentationCommand = new SimpleCommand(ShowDocumentation));

        public ICommand OpenLMPageCommand => openLMPageCommand
                                             ?? (openLMPageCommand = new SimpleCommand(OpenLMPage));

        private void NavigateToLMPage()
        {
            // Broadcasts the open-my-account notification first, then routes a navigate command to
            // the module.
            INotification notification = new ViewNotification((int)NotificationType.OpenMyAccount);
            GlobalVars.Client.BroadcastNotification(notification);
            const string commandParams = $"{NavigateCommandParams}DXP://MyAccount";
            Utils.MessageRouterSendCommandToModule(NavigateCommand, commandParams, null);
        }

        private void OpenLMPage()
        {
            NavigateToLMPage();

            CloseDialog();
        }

        private void ShowDocumentation()
        {
            GlobalVars.Client.ProductInfo().TryGetValue("URLs", "License_IssueKB", out string address);
            // If the key is missing or its value is empty, nothing happens.
            if (string.IsNullOrEmpty(address))
            {
                return;
            }

            Utils.DXPNavigateTo(address);
        }

        private void CloseDialog()
        {
            // Null-conditional, so the call is a no-op when no view has been attached.
            Dialog?.Close();
        }
    }
}
