/*
 * Resolves version-control conflicts file by file, using the background service's cached status. A
 * file that the background status reports as conflicted is resolved in favour of the local copy.
 * Any other file gets the default resolution. HaveAutoResolvedFile walks the logical documents of
 * the project behind the VCS project with the same status lookup, so both answers come from one
 * source.
 */
using Melnotro.VersionControl.Contracts.Interfaces.Background;
using Melnotro.VersionControl.Contracts.Models;
using DXP;
using RT_ClientServerInterface;
using RT_VCSFileNames;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.DomainServices.CommandHandlers;

public class VcsConflictResolver(IVcsBackgroundService backgroundService, IVcsProject vcsProject) : IVCSResolveConflictCallback
    {
        private IVcsBackgroundService BackgroundService { get; set; } = backgroundService;

        private IVcsProject VcsProject { get; set; } = vcsProject;

        public TVcsResolutionResult ResolveForFile(string filePath)
        {
            if (BackgroundService.BackgroundGetStatus(VcsProject, filePath)
                .ContainsValue(TVCSStatus.vcsStatusConflicted))
            {
                return TVcsResolutionResult.vcsResolveConflictedMine;
            }

            return TVcsResolutionResult.vcsResolveDefault;
        }

        public bool HaveAutoResolvedFile()
        {
            return HaveFileToKeepLocal(VcsProject);
        }

        private bool HaveFileToKeepLocal(IVcsProject vcsProject)
        {
            var project = vcsProject.GetProject();
            var logicalDocusCount = project.DM_LogicalDocumentCount();
            
            // Stops at the first conflicted document, and returns false when the project has no
            // logical documents.
            for (int i = 0; i < logicalDocusCount; i++)
            {
                var document = project.DM_LogicalDocuments(i);
                if (BackgroundService.BackgroundGetStatus(vcsProject, document.DM_FullPath()).ContainsValue(TVCSStatus.vcsStatusConflicted))
                {
                    return true;
                }
            }
            return false;
        }
    }
