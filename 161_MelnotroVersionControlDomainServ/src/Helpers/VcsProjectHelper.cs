/*
 * Static queries over workspaces and VCS projects: whether the focused or a given project lives in
 * the internal repository, which registered repository holds a project, whether a project is
 * managed, and which open projects there are. It also recognises workspace server URLs and checks
 * a collaborative-editing feature flag. Repository lookups go through the DXP server manager and
 * return null when it or its VCS manager is unavailable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.VersionControl.Contracts.Interfaces;
using RT_ClientServerInterface;
using Rt_EDMS;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.DomainServices.Helpers
{
    public static class VcsProjectHelper
    {
        public static bool IsFocusedProjectInternal(IDXPWorkSpace workspace)
        {
            // The focused document's project is preferred; the focused project is used only when
            // that chain yields null or is not an IVcsProject.
            var vcsProject =
                workspace.DM_FocusedDocument()?.DM_Project()?.DM_GetVCSProject() as IVcsProject
                ?? workspace.DM_FocusedProject()?.DM_GetVCSProject() as IVcsProject;

            return IsInternalProject(vcsProject);
        }

        public static bool IsInternalProject(IVcsProject vcsProject)
        {
            // A null project, a missing design vault or any other repository type gives false.
            return vcsProject?.DesignVault()?.GetRepositoryType() == TRepositoryType.RepType_Internal;
        }

        /// <summary>
        /// Matches case-insensitively on provider and path, and returns the first repository in
        /// index order that contains the project root, not the longest match. Example: repository
        /// c:\repo matches root c:\repo\proj, but not c:\repo2\proj.
        /// </summary>
        public static IVCSRepository FindProjectRepository(IVcsProject vcsProject)
        {
            var projectRoot = vcsProject.GetRepositoryRoot()?.ToLower();
            if (string.IsNullOrEmpty(projectRoot))
            {
                return null;
            }

            var dxpServer = DXP.Edms.GetDxpServerManager();
            var vcsManager = dxpServer?.GetVCSManager();
            if (vcsManager == null)
            {
                return null;
            }

            var projectProvider = vcsProject.ProviderType();
            var VCSRepositoriesCount = vcsManager.GetVCSRepositoriesCount();
            for (var index = 0; index < VCSRepositoriesCount; index++)
            {
                var repository = vcsManager.GetVCSRepositoryByIndex(index);
                if (repository.GetProvider() == projectProvider)
                {
                    var repositoryPath = repository.GetPath()?.ToLower();
                    // A prefix test on whole folder names, so a sibling folder that merely starts
                    // with the same text does not match.
                    if (repositoryPath != null && projectRoot.StartsWith(repositoryPath) &&
                        (projectRoot.Length == repositoryPath.Length ||
                         repositoryPath.EndsWith("\\") || repositoryPath.EndsWith("/") ||
                         projectRoot[repositoryPath.Length] == '\\' || projectRoot[repositoryPath.Length] == '/'))
                    {
                        return repository;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// A null project gives false; otherwise true when the managed-project GUID text differs,
        /// ignoring case, from Guid.Empty.ToString().
        /// </summary>
        public static bool IsManagedProject(IDXPProject project)
        {
            return project != null &&
                   !string.Equals(project.DM_ManagedProjectGUID(), Guid.Empty.ToString(),
                       StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True when the lowercased URL contains any one of four fixed host substrings; a null or
        /// empty URL gives false.
        /// </summary>
        public static bool IsWorkspaceServerURL(string url)
        {
            url = url?.ToLower();
            return !string.IsNullOrEmpty(url) &&
                   (url.Contains("design-cloud.example") ||
                    url.Contains("parts-cloud.example") ||
                    url.Contains("board-cloud.example") ||
                    url.Contains("design-cloud-cn.example"));
        }

        public static bool IsCollaborativeEditingAvailable()
        {
            var vault = DXP.Edms.GetDxpServerManager()?.GetEnterpriseVault();
            // Any missing link in the vault or user-details chain gives false.
            return vault?.GetUserDetails()?.IsSuffixedFeatureAllowed("Melnotro_AFS_CollaborativeEdit") ?? false;
        }

        /// <summary>
        /// Lazy; the project count is read once when enumeration starts, and hidden projects are
        /// skipped unless requested.
        /// </summary>
        public static IEnumerable<IDXPProject> GetOpenProjects(this IDXPWorkSpace workspace, bool includeHiddenProjects)
        {
            var projectCount = workspace.DM_ProjectCount();
            for (var i = 0; i < projectCount; i++)
            {
                var project = workspace.DM_Projects(i);
                if (includeHiddenProjects || !project.DM_IsHidden())
                {
                    yield return project;
                }
            }
        }

        public static IEnumerable<IDXPProject> GetOpenProjectsByManagedGuid(
            this IDXPWorkSpace workspace, string managedProjectGuid, bool includeHiddenProjects)
        {
            // A null or empty GUID returns no projects instead of matching projects whose GUID is
            // empty.
            if (string.IsNullOrEmpty(managedProjectGuid))
            {
                return Enumerable.Empty<IDXPProject>();
            }

            return workspace.GetOpenProjects(includeHiddenProjects)
                .Where(p => string.Equals(p.DM_ManagedProjectGUID(), managedProjectGuid,
                    StringComparison.OrdinalIgnoreCase));
        }
    }
}
