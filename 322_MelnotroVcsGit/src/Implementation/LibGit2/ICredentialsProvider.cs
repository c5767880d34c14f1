/*
 * Contract for building a LibGit2Sharp credentials callback for a project from auth options.
 */
using DXP;
using LibGit2Sharp.Handlers;
using Melnotro.Vcs.Git.Contracts.Models;
using Melnotro.Vcs.Git.Extensions;
using Melnotro.Vcs.Git.Services;
using Melnotro.Vcs.Git.UI;


namespace Melnotro.Vcs.Git.Implementation.LibGit2;

internal interface ICredentialsProvider
{
    CredentialsHandler GetCredentialsProvider(IVcsProject vcsProject, AuthOptions options);
    ICredentialsService CredentialsService { get; }
    /// <summary>
    /// Settable login attempt counter kept alongside the callback.
    /// </summary>
    int AttemptLogIn { get; set; }
}
