/*
 * Extends the host's IVcsDesignVault with a read-only name, a settable repository address and
 * default working copy, and the AuthSettings for the remote.
 */
using DXP;
using RT_VcsInterfaces;

using Melnotro.Vcs.Git.Contracts.Models;

namespace Melnotro.Vcs.Git.Contracts.Interfaces
{
    public interface IGitDesignVault : IVcsDesignVault
    {
        /// <summary>Vault name</summary>
        string Name { get; }

        /// <summary>Repository Address without credentials (http(s)://host/hgrepo or ssh://host/repo)</summary>
        string RepositoryAddress { get; set; }
        string DefaultWorkingCopy { get; set; }
        AuthSettings Auth { get; set; }
    }
}
