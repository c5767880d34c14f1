/*
 * Credential prompt: callers set the server name, remote address, auth method and whether the
 * server name shows, call ShowDialog, then read basic credentials through GetBasicAuthSettings.
 */
using Melnotro.Vcs.Git.Contracts.Models;

namespace Melnotro.Vcs.Git.Contracts.Interfaces.Dialogs
{
    public interface IUserCredentialDialog
    {
        bool ShowDialog();

        string ServerName { get; set; }
        string RemoteAddress { get; set; }
        AuthMethod AuthMethod { get; set; }
        bool ShowServerName { get; set; }

        BasicAuthSettings GetBasicAuthSettings();
        void SetBasicAuthSettings(BasicAuthSettings basicAuth);
    }
}
