/*
 * Conflict callback that resolves every file in favour of the their side and never reports an
 * automatically resolved file.
 */
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.DomainServices.CommandHandlers;

internal class VcsConflictResolverUseTheir : IVCSResolveConflictCallback
    {
        public TVcsResolutionResult ResolveForFile(string filePath)
        {
            return TVcsResolutionResult.vcsResolveConflictedTheir;
        }

        public bool HaveAutoResolvedFile()
        {
            return false;
        }
    }
