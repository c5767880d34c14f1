/*
 * Backs the credentials dialog for a remote. It holds the server name, the remote address, whether
 * to show the server name, the chosen AuthMethod, and a nested view model with user name and
 * password. Settings move in and out through BasicAuthSettings by copying those two fields. OK and
 * Cancel close the window passed as the command parameter, with true or false as its dialog
 * result.
 */
using System;
using System.Windows.Input;
using Melnotro.Vcs.Git.Contracts;
using Melnotro.Controls.Wpf;
using Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels;
using Melnotro.Vcs.Git.Contracts.Models;

namespace Melnotro.Vcs.Git.UI.ViewModels
{
    internal class UserCredentialViewModel : NotifyPropertyChangedBase, IUserCredentialViewModel
    {
        private IBasicAuthViewModel basicAuthViewModel;
        private string serverName;
        private string remoteAddress;
        private bool showServerName;
        private AuthMethod authMethod;

        public UserCredentialViewModel(IBasicAuthViewModel authViewModel)
        {
            BasicAuthViewModel = authViewModel;
            InitializeCommands();
        }
        
        public IBasicAuthViewModel BasicAuthViewModel
        {
            get => basicAuthViewModel;
            set => Set(ref basicAuthViewModel, value);
        }

        public string ServerName
        {
            get => serverName;
            set => Set(ref serverName, value);
        }

        public bool ShowServerName
        {
            get => showServerName;
            set => Set(ref showServerName, value);
        }

        public AuthMethod AuthMethod
        {
            get => authMethod;
            set => Set(ref authMethod, value);
        }

        public string RemoteAddress
        {
            get => remoteAddress;
            set => Set(ref remoteAddress, value);
        }

        public BasicAuthSettings GetBasicAuthSettings()
        {
            // Builds a new settings object on each call from the nested view model's current user
            // name and password.
            return new BasicAuthSettings()
            {
                UserName = this.BasicAuthViewModel.UserName,
                Password = this.BasicAuthViewModel.Password
            };
        }

        public void SetBasicAuthSettings(BasicAuthSettings basicAuth)
        {
            // A null settings object leaves the current user name and password untouched.
            if (basicAuth == null)
            {
                return;
            }
            this.BasicAuthViewModel.UserName = basicAuth.UserName;
            this.BasicAuthViewModel.Password = basicAuth.Password;
        }
        
        public ICommand OKCommand { get; private set; }

        public ICommand CancelCommand { get; private set; }
        
        private void InitializeCommands()
        {
            // Both commands can always execute.
            OKCommand = new RelayCommand<object>(OKCommandExecute, x => true, false);
            CancelCommand = new RelayCommand<object>(CancelCommandExecute, x => true, false);
        }

        private void CancelCommandExecute(object obj)
        {
            // The parameter must be the window itself, or the cast throws; false becomes its
            // dialog result before it closes.
            var dialog = (Window)obj;
            dialog.DialogResult = false;
            dialog.Close();
        }

        private void OKCommandExecute(object obj)
        {
            // As with Cancel, the parameter must be the window; here true becomes the dialog
            // result.
            var dialog = (Window)obj;
            dialog.DialogResult = true;
            dialog.Close();
        }

        private string GetServerNameFromUrl(string address)
        {
            if (string.IsNullOrEmpty(address))
            {
                return string.Empty;
            }
            var isGitUri = Uri.TryCreate(address, UriKind.Absolute, out var addressUri);
            return isGitUri ? addressUri.Host : RemoteAddress;
        }
    }
}
