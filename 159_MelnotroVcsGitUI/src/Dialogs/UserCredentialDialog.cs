/*
 * Collects credentials through a view bound to its view model. Each property and the basic-auth
 * getter and setter pass straight through to that view model. Values set before ShowDialog
 * therefore reach the bound view, and values read afterwards come from the same view model.
 */
using Melnotro.Vcs.Git.Contracts;
using Melnotro.Vcs.Git.Contracts.Interfaces.Dialogs;
using Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels;
using Melnotro.Vcs.Git.Contracts.Interfaces.Views;
using Melnotro.Vcs.Git.Contracts.Models;

namespace Melnotro.Vcs.Git.UI.Dialogs
{
    /// <summary>
    /// Dialog that asks the user his credentials.
    /// </summary>
    internal class UserCredentialDialog : IUserCredentialDialog
    {
        private readonly IUserCredentialView view;
        private readonly IUserCredentialViewModel viewModel;

        public UserCredentialDialog(IUserCredentialView view, IUserCredentialViewModel viewModel)
        {
            this.view = view;
            this.viewModel = viewModel;
            // The DataContext is set once here, so the view and this wrapper share one view model
            // instance for the dialog's whole life.
            this.view.DataContext = this.viewModel;
        }

        public bool ShowDialog()
        {
            // A null dialog result is treated as cancellation and returns false, the same as an
            // explicit false.
            var result = view.ShowDialog();
            if (result != null)
            {
                return (bool)result;
            }
            return false;
        }

        public string ServerName
        {
            get => viewModel.ServerName;
            set => viewModel.ServerName = value;
        }

        public string RemoteAddress
        {
            get => viewModel.RemoteAddress;
            set => viewModel.RemoteAddress = value;
        }

        public AuthMethod AuthMethod
        {
            get => viewModel.AuthMethod;
            set => viewModel.AuthMethod = value;
        }

        public bool ShowServerName
        {
            get => viewModel.ShowServerName;
            set => viewModel.ShowServerName = value;
        }

        public BasicAuthSettings GetBasicAuthSettings()
        {
            return viewModel.GetBasicAuthSettings();
        }

        public void SetBasicAuthSettings(BasicAuthSettings basicAuth)
        {
            viewModel.SetBasicAuthSettings(basicAuth);
        }
    }
}
