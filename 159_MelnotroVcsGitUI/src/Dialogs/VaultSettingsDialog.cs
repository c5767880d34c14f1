using Melnotro.Vcs.Git.Contracts;
using Melnotro.Vcs.Git.Contracts.Interfaces.Dialogs;
using Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels;
using Melnotro.Vcs.Git.Contracts.Interfaces.Views;
using Melnotro.Vcs.Git.Contracts.Models;

namespace Melnotro.Vcs.Git.UI.Dialogs
{
    /// <summary>
    /// Dialog that lets the user choose(if allowed) which remote address to used with basic authentication/SSH.
    /// </summary>
    public class VaultSettingsDialog : IVaultSettingsDialog
    {
        private readonly IConnectToView view;
        private readonly IConnectToViewModel viewModel;

        public VaultSettingsDialog(IConnectToView view, IConnectToViewModel viewModel)
        {
            this.view = view;
            // The binding is set once here, so every property below acts on the same view model
            // the view shows.
            this.viewModel = viewModel;

            // link binding with viewmodel
            this.view.DataContext = this.viewModel;
        }

        /// <summary>
        /// Get or set the selected auth method.
        /// </summary>
        public AuthMethod AuthMethod
        {
            get => viewModel.SelectedAuthMethod;
            set => viewModel.SelectedAuthMethod = value;
        }

        /// <summary>
        /// Whether the address can be edited is decided by the view model. This only passes the
        /// flag through.
        /// </summary>
        public bool AllowChangeRepositoryAddress
        {
            get => viewModel.AllowChangeRepositoryAddress;
            set => viewModel.AllowChangeRepositoryAddress = value;
        }

        public bool AllowChangeWorkingCopyPath
        {
            get => viewModel.AllowChangeWorkingCopyPath;
            set => viewModel.AllowChangeWorkingCopyPath = value;
        }

        /// <summary>
        /// Get or set the working copy path.
        /// </summary>
        public string WorkingCopyPath
        {
            get => viewModel.WorkingCopyPath;
            set => viewModel.WorkingCopyPath = value;
        }

        /// <summary>
        /// Derived from WorkingCopyPath on each read. A null or empty path hides it, for example ""
        /// gives false and "C:\\wc" gives true.
        /// </summary>
        public bool ShowWorkingCopyPath => !string.IsNullOrEmpty(WorkingCopyPath);

        public bool IsNameEnabled
        {
            get => viewModel.IsNameEnabled;
            set => viewModel.IsNameEnabled = value;
        }

        /// <summary>
        /// Get or set the remote path.
        /// </summary>
        public string RemotePath
        {
            get => viewModel.RemotePath;
            set => viewModel.RemotePath = value;
        }

        /// <summary>
        /// Get or set the remote vault name.
        /// </summary>
        public string VaultName
        {
            get => viewModel.VaultName;
            set => viewModel.VaultName = value;
        }

        /// <summary>
        /// Returns a POCO object from what has been typed in view.
        /// </summary>
        public BasicAuthSettings GetBasicAuthSettings()
        {
            return viewModel.GetBasicAuthSettings();
        }

        public SshAuthSettings GetSshAuthSettings()
        {
            return viewModel.GetSshAuthSettings();
        }

        public void SetBasicAuthSettings(BasicAuthSettings basicAuth)
        {
            viewModel.SetBasicAuthSettings(basicAuth);
        }

        /// <summary>
        /// Passes through to the view model's SSH settings setter.
        /// </summary>
        public void SetSslAuthSettings(SshAuthSettings sslAuth)
        {
            viewModel.SetSshAuthSettings(sslAuth);
        }

        /// <summary>
        /// A null result from the view is reported as false, so only an explicit confirmation
        /// returns true.
        /// </summary>
        public bool ShowDialog()
        {
            var result = view.ShowDialog();
            if (result != null)
            {
                return (bool)result;
            }
            return false;
        }
    }
}
