/*
 * Vault settings dialog: callers fill in the name, auth method, remote and working-copy paths, and
 * flags for which fields may change. ShowDialog then returns a bool, and the getters return the
 * SSH or basic credentials.
 */
using Melnotro.Vcs.Git.Contracts.Models;

namespace Melnotro.Vcs.Git.Contracts.Interfaces.Dialogs
{
    public interface IVaultSettingsDialog
    {
        bool ShowDialog();

        string VaultName { get; set; }
        AuthMethod AuthMethod { get; set; }
        string RemotePath { get; set; }
        string WorkingCopyPath { get; set; }
        /// <summary>
        /// This property has only a getter, so callers cannot set it through this interface.
        /// </summary>
        bool ShowWorkingCopyPath { get; }
        bool IsNameEnabled { get; set; }
        bool AllowChangeRepositoryAddress { get; set; }
        bool AllowChangeWorkingCopyPath { get; set; }

        void SetSslAuthSettings(SshAuthSettings sslAuth);

        void SetBasicAuthSettings(BasicAuthSettings basicAuth);

        SshAuthSettings GetSshAuthSettings();
        BasicAuthSettings GetBasicAuthSettings();
    }
}
