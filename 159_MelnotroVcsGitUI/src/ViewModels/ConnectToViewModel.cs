/*
 * Holds the fields of the connect dialog and moves authentication between settings objects and the
 * two child view models. SetBasicAuthSettings and SetSshAuthSettings copy stored settings into the
 * children. GetBasicAuthSettings and GetSshAuthSettings build fresh settings objects from what was
 * typed. Both children live side by side, so switching SelectedAuthMethod loses nothing, and
 * neither Get method looks at SelectedAuthMethod. The three Allow/IsNameEnabled flags start true
 * and let a caller lock the address, working copy or name fields.
 */
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Vcs.Git.Contracts;
using Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels;
using Melnotro.Vcs.Git.Contracts.Models;

namespace Melnotro.Vcs.Git.UI.ViewModels
{
    /// <summary>
    /// A Git vault's settings: its address, name and working copy, and the authentication it is
    /// reached with (basic or SSH, each kept in its own view model).
    /// </summary>
    internal class ConnectToViewModel : NotifyPropertyChangedBase, IConnectToViewModel
    {
        private AuthMethod selectedAuthMethod;
        private string remotePath;
        private string vaultName;
        private string workingCopyPath;
        private bool allowChangeRepositoryAddress = true;
        private bool allowChangeWorkingCopyPath = true;
        private bool isNameEnabled = true;

        public ConnectToViewModel(IBasicAuthViewModel basicAuthViewModel, ISshAuthViewModel sshAuthViewModel)
        {
            BasicAuthViewModel = basicAuthViewModel;
            SshAuthViewModel = sshAuthViewModel;
            // Both commands can always execute and expect the dialog's Window as their parameter.
            // CloseDialog casts it, so any other object throws InvalidCastException, and a null
            // parameter fails when DialogResult is set.
            OKCommand = new RelayCommand<object>(x => CloseDialog(x, true), x => true, false);
            CancelCommand = new RelayCommand<object>(x => CloseDialog(x, false), x => true, false);
        }

        public IBasicAuthViewModel BasicAuthViewModel { get; }

        public ISshAuthViewModel SshAuthViewModel { get; }

        public AuthMethod SelectedAuthMethod
        {
            get => selectedAuthMethod;
            set => Set(ref selectedAuthMethod, value);
        }

        public string RemotePath
        {
            get => remotePath;
            set => Set(ref remotePath, value);
        }

        public string VaultName
        {
            get => vaultName;
            set => Set(ref vaultName, value);
        }

        public string WorkingCopyPath
        {
            get => workingCopyPath;
            set => Set(ref workingCopyPath, value);
        }

        public bool AllowChangeRepositoryAddress
        {
            get => allowChangeRepositoryAddress;
            set => Set(ref allowChangeRepositoryAddress, value);
        }

        public bool AllowChangeWorkingCopyPath
        {
            get => allowChangeWorkingCopyPath;
            set => Set(ref allowChangeWorkingCopyPath, value);
        }

        public bool IsNameEnabled
        {
            get => isNameEnabled;
            set => Set(ref isNameEnabled, value);
        }

        public ICommand OKCommand { get; }

        public ICommand CancelCommand { get; }

        /// <summary>
        /// Builds a new object on each call, so later edits in the dialog do not reach settings
        /// already handed out.
        /// </summary>
        public BasicAuthSettings GetBasicAuthSettings()
        {
            return new BasicAuthSettings
            {
                UserName = BasicAuthViewModel.UserName,
                Password = BasicAuthViewModel.Password
            };
        }

        public SshAuthSettings GetSshAuthSettings()
        {
            return new SshAuthSettings
            {
                PrivateKeyPath = SshAuthViewModel.PrivateKeyPath,
                Passphrase = SshAuthViewModel.Passphrase
            };
        }

        public void SetBasicAuthSettings(BasicAuthSettings basicAuth)
        {
            // A null argument leaves the current user name and password as they are instead of
            // clearing them.
            if (basicAuth == null)
            {
                return;
            }
            BasicAuthViewModel.UserName = basicAuth.UserName;
            BasicAuthViewModel.Password = basicAuth.Password;
        }

        public void SetSshAuthSettings(SshAuthSettings sshAuth)
        {
            // As with basic settings, null keeps the current key path and passphrase.
            if (sshAuth == null)
            {
                return;
            }
            SshAuthViewModel.PrivateKeyPath = sshAuth.PrivateKeyPath;
            SshAuthViewModel.Passphrase = sshAuth.Passphrase;
        }

        private static void CloseDialog(object window, bool result)
        {
            var dialog = (Window)window;
            // WPF allows DialogResult to be set only on a window opened with ShowDialog and throws
            // InvalidOperationException otherwise.
            dialog.DialogResult = result;
            dialog.Close();
        }
    }
}
