/*
 * Holds the SSH key settings entered in a dialog, a private key file path and a passphrase, and
 * fills the path from a file browser opened through the UI factory.
 */
using System.Security;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Vcs.Git.Contracts.Interfaces;
using Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels;

namespace Melnotro.Vcs.Git.UI.ViewModels
{
    public class SshAuthViewModel : NotifyPropertyChangedBase, ISshAuthViewModel
    {
        private readonly IUIFactory uiFactory;
        /// <summary>
        /// Both fields start non-null, an empty secure string and an empty path, so bindings have
        /// values before anything is set.
        /// </summary>
        private SecureString passphrase = new SecureString();
        private string privateKeyPath = string.Empty;

        public SshAuthViewModel(IUIFactory uiFactory)
        {
            this.uiFactory = uiFactory;
            InitializeCommands();
        }

        public SecureString Passphrase
        {
            get => passphrase;
            set => Set(ref passphrase, value);
        }

        public string PrivateKeyPath
        {
            get => privateKeyPath;
            set => Set(ref privateKeyPath, value);
        }

        public ICommand SelectPrivatePathCommand { get; private set; }

        private void InitializeCommands()
        {
            SelectPrivatePathCommand = new RelayCommand<object>((x) => { SeletPrivateKeyPathCommandExecute(); });
        }

        private void SeletPrivateKeyPathCommandExecute()
        {
            // The browser opens from the current path; a null or empty result leaves the previous
            // path in place.
            var newPath = uiFactory.ShowFileBrowserDialog(PrivateKeyPath);
            if (!string.IsNullOrEmpty(newPath))
            {
                PrivateKeyPath = newPath;
            }
        }
    }
}
