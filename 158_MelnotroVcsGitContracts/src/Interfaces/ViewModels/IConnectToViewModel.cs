/*
 * View model behind the connect dialog: selected auth method, remote and working-copy paths, vault
 * name, field-enable flags, and get/set pairs for basic and SSH credentials, closely matching
 * IVaultSettingsDialog.
 */
using Melnotro.Vcs.Git.Contracts.Models;

namespace Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels
{
    public interface IConnectToViewModel
    {
        AuthMethod SelectedAuthMethod { get; set; }
        string RemotePath { get; set; }
        string VaultName { get; set; }
        string WorkingCopyPath { get; set; }
        bool AllowChangeRepositoryAddress { get; set; }
        bool AllowChangeWorkingCopyPath { get; set; }
        bool IsNameEnabled { get; set; }

        BasicAuthSettings GetBasicAuthSettings();
        SshAuthSettings GetSshAuthSettings();
        void SetBasicAuthSettings(BasicAuthSettings basicAuth);
        void SetSshAuthSettings(SshAuthSettings sshAuth);
    }
}
