/*
 * Groups five LibGit2Sharp progress callbacks so a single object can supply all of them.
 */
using LibGit2Sharp.Handlers;

namespace Melnotro.Vcs.Git.Implementation.LibGit2;

internal interface ILibGitProgressMonitor
{
    /// <summary>
    /// General progress callback, distinct from the transfer, push, pack and checkout ones.
    /// </summary>
    ProgressHandler OnProgress { get; }
    TransferProgressHandler OnTransferProgress { get; }
    PushTransferProgressHandler OnPushTransferProgress { get; }
    PackBuilderProgressHandler OnPackBuilderProgress { get; }
    CheckoutProgressHandler OnCheckoutProgress { get; }
}
