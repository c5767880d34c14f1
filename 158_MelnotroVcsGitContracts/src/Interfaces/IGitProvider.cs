using RT_VcsInterfaces;

namespace Melnotro.Vcs.Git.Contracts.Interfaces
{
    /// <summary>
    /// The Git provider as the provider factory resolves it from the container and hands it to the host.
    /// </summary>
    public interface IGitProvider : IVcsProvider
    {
    }
}
