using DXP;

namespace Melnotro.Vcs.Git.Contracts.Interfaces
{
    public interface IVcsConflictResolver
    {
        IVCSResolveConflictCallback GetConflictResolver();
    }
}
