/*
 * Conflict callback that answers every file with the conflicted-edit resolution and never reports
 * an automatically resolved file.
 */
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.DomainServices.CommandHandlers;

internal class VcsConflictResolverUseCurrentFile : IVCSResolveConflictCallback
    {
        public TVcsResolutionResult ResolveForFile(string filePath)
        {
            return TVcsResolutionResult.vcsResolveConflictedEdit;
        }

        public bool HaveAutoResolvedFile()
        {
            return false;
        }
    }
