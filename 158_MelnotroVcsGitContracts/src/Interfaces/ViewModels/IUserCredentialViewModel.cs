/*
 * View model for the credential prompt, with the same server, address, auth method and
 * basic-settings members as IUserCredentialDialog.
 */
using Melnotro.Vcs.Git.Contracts.Models;

namespace Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels
{
    public interface IUserCredentialViewModel
    {
        string ServerName { get; set; }
        bool ShowServerName { get; set; }

        string RemoteAddress { get; set; }
        AuthMethod AuthMethod { get; set; }

        BasicAuthSettings GetBasicAuthSettings();
        void SetBasicAuthSettings(BasicAuthSettings basicAuth);
    }
}
