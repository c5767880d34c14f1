/*
 * Base for the credential sources handed to LibGit2Sharp: each subclass turns the shared provider,
 * project and options into a CredentialsHandler callback through GetCredentialsHandler.
 */
using DXP;
using LibGit2Sharp.Handlers;

namespace Melnotro.Vcs.Git.Implementation.LibGit2.Auth;

internal abstract class CredentialsBase
{
    protected readonly AuthOptions AuthOptions;
    protected readonly IEDMS_DXPServerManager DxpServerManager;
    protected readonly ICredentialsProvider Provider;
    protected readonly IVcsProject VcsProject;

    protected CredentialsBase(ICredentialsProvider provider, IVcsProject vcsProject, AuthOptions authOptions = null)
    {
        // The server manager is fetched once, at construction, and is shared by every callback the
        // subclass returns.
        DxpServerManager = EDP.Utils.GetDXPServerManager();
        Provider = provider;
        VcsProject = vcsProject;
        AuthOptions = authOptions;
    }

    public abstract CredentialsHandler GetCredentialsHandler();
}
