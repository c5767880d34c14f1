/*
 * Hands out an IVCSResolveConflictCallback from the host's version-control interfaces.
 */
using DXP;
using RT_VcsInterfaces;

namespace Melnotro.Vcs.Git.Contracts.Interfaces
{
    public interface IVcsConflictResolver
    {
        IVCSResolveConflictCallback GetConflictResolver();
    }
}
