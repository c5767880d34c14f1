/*
 * Conflict callback that resolves every file in favour of the mine side and never reports an
 * automatically resolved file.
 */
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.DomainServices.CommandHandlers;

internal class VcsConflictResolverUseMine : IVCSResolveConflictCallback
    {
        public TVcsResolutionResult ResolveForFile(string filePath)
        {
            return TVcsResolutionResult.vcsResolveConflictedMine;
        }

        public bool HaveAutoResolvedFile()
        {
            return false;
        }
    }
