/*
 * Turns authentication options into a LibGit2Sharp CredentialsHandler for a project. AuthOptions
 * carries the method, identifiers, access right and a flag for repeated basic-auth requests.
 * CredentialsProvider picks the credentials class from the method and returns that class's
 * handler.
 */
using Melnotro.Vcs.Git.Contracts;
using Melnotro.Vcs.Git.Implementation.LibGit2.Auth;
using Melnotro.Vcs.Git.Services;
using DXP;
using LibGit2Sharp.Handlers;


namespace Melnotro.Vcs.Git.Implementation.LibGit2
{
    public class AuthOptions
    {
        public AuthMethod AuthMethod { get; set; }

        public string SubjectId { get; set; }

        public string ServerId { get; set; }

        public string ManagedProjectGUID { get; set; }

        public AccessRight AccessRight { get; set; }

        public bool FailOnRepeatedBasicAuthRequest { get; set; }
    }

    internal class CredentialsProvider : ICredentialsProvider
    {
        public CredentialsProvider(ICredentialsService credentialsService)
        {
            CredentialsService = credentialsService;
        }

        public int AttemptLogIn { get; set; }

        public ICredentialsService CredentialsService { get; }

        public CredentialsHandler GetCredentialsProvider(IVcsProject vcsProject, AuthOptions options)
        {
            CredentialsBase credentials = null;

            // WipShare gets WipShareCredentials, and every other method value gets
            // GeneralCredentials. Both receive this provider, the project and the options.
            if (options.AuthMethod == AuthMethod.WipShare)
            {
                credentials = new WipShareCredentials(this, vcsProject, options);
            }
            else
            {
                credentials = new GeneralCredentials(this, vcsProject, options);
            }

            return credentials.GetCredentialsHandler();
        }
    }
}
