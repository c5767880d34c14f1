using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.Interfaces.Mappers;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities
{
    /// <summary>
    /// Makes the open dialog's project view models: each project's repository name (from the
    /// server repositories the client knows, asked for again once when a project names one it does
    /// not know, while the panes allow it), its icon and whether it opens only in the web viewer.
    /// </summary>
    public class ProjectViewModelFactory
    {
        private readonly IIconProvider iconProvider;
        private readonly IProjectService projectService;
        private readonly IProjectTypeMapper projectTypeMapper;
        private readonly IVersionControlProvider versionControlProvider;
        private readonly IActiveConnectionProvider activeConnectionProvider;
        private Dictionary<string, Repository> repositories;
        private bool canUpdateRepositoryList;

        public ProjectViewModelFactory(IIconProvider iconProvider, IProjectService projectService, IProjectTypeMapper projectTypeMapper,
            IVersionControlProvider versionControlProvider, IActiveConnectionProvider activeConnectionProvider)
        {
            this.iconProvider = iconProvider;
            this.projectService = projectService;
            this.projectTypeMapper = projectTypeMapper;
            this.versionControlProvider = versionControlProvider;
            this.activeConnectionProvider = activeConnectionProvider;
        }

        /// <summary>While true, a project of an unknown repository makes the repositories be asked for again.</summary>
        public void SetCanUpdateRepositoryList(bool canUpdate)
        {
            canUpdateRepositoryList = canUpdate;
        }

        public ProjectViewModel Create(Project project)
        {
            var type = projectTypeMapper.ToEnum(project.PROJECTTYPE);
            return new ProjectViewModel(project)
            {
                RepositoryName = FindRepository(project.REPOSITORYGUID)?.Name,
                ImageSrc = iconProvider.GetImagePathByProjectName(type, activeConnectionProvider.VaultGuid, true),
                IsViewOnlyProject = projectService.IsViewOnlyProjectType(type),
                IsWebViewerOnly = !projectService.IsSupportedProjectType(type)
            };
        }

        private Repository FindRepository(string repositoryGuid)
        {
            if (string.IsNullOrEmpty(repositoryGuid))
                return null;
            if (repositories == null || (!repositories.ContainsKey(repositoryGuid) && canUpdateRepositoryList))
            {
                repositories = (versionControlProvider.GetRepositories(ProjectCategoryType.Server) ?? new Repository[0])
                    .Where(r => !string.IsNullOrEmpty(r.Guid))
                    .GroupBy(r => r.Guid, StringComparer.OrdinalIgnoreCase)
                    .ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);
            }
            return repositories.TryGetValue(repositoryGuid, out var repository) ? repository : null;
        }
    }
}
