using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities.ProjectParameters;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities
{
    /// <summary>
    /// A managed project of the server in the open dialog's grids: the columns' values (name,
    /// description, repository, author, dates, local copy, server folder), its parameters, its icon
    /// and whether it opens only in the web viewer (a project type this client cannot open).
    /// </summary>
    public class ProjectViewModel : ManagedEntityViewModel, IManagedProject
    {
        private bool isViewOnlyProject;

        public ProjectViewModel(Project dto)
        {
            Dto = dto;
            Parameters = (dto.Parameters ?? new ManagedProjectParameter[0]).Select(p => new ProjectParameterViewModel(p)).ToList();
        }

        internal Project Dto { get; }

        public string Guid => Dto.GUID;

        public string ProjectHRID => Dto.HRID;

        public override string Name => string.IsNullOrEmpty(Dto.NAME) ? Dto.HRID : Dto.NAME;

        public string Description => Dto.DESCRIPTION;

        public string ProjectType => Dto.PROJECTTYPE;

        public string RepositoryGuid => Dto.REPOSITORYGUID;

        public string RepositoryPath => Dto.REPOSITORYPATH;

        /// <summary>The repository's name (empty when the client does not know it).</summary>
        public string RepositoryName { get; internal set; }

        public string RepositoryFullPath => string.IsNullOrEmpty(RepositoryName) ? RepositoryPath : RepositoryName + "/" + RepositoryPath;

        public DateTime CreatedAt => Dto.CREATEDAT;

        public string Author => FullName(Dto.CreatorFirstName, Dto.CreatorLastName, Dto.CreatorUserName);

        public DateTime LastModified => Dto.LASTMODIFIEDAT;

        public string LastModifiedBy => FullName(Dto.ModifiedByFirstName, Dto.ModifiedByLastName, Dto.ModifiedByUserName);

        /// <summary>Where the project's working copy is on this computer; null without one.</summary>
        public string LocalPath { get; internal set; }

        public bool HasLocalCopy => !string.IsNullOrEmpty(LocalPath);

        /// <summary>The path of the server folder the project is kept in.</summary>
        public string ServerFolder { get; internal set; }

        public IReadOnlyList<ProjectParameterViewModel> Parameters { get; }

        public string ImageSrc { get; internal set; }

        public bool IsViewOnlyProject { get => isViewOnlyProject; internal set => Set(ref isViewOnlyProject, value); }

        /// <summary>A project of a type this client cannot open: it is opened in the web viewer.</summary>
        public bool IsWebViewerOnly { get; internal set; }

        public bool CanDownload => Dto.CanDownload;

        public bool IsSharedWithMe => false;

        /// <summary>What the external clone tools are told of the project: its GUID, repository and path.</summary>
        public string ParamsForExternalClone =>
            $"ProjectGUID={Guid}|RepositoryGUID={RepositoryGuid}|RepositoryPath={RepositoryPath}|ProjectType={ProjectType}";

        private static string FullName(string firstName, string lastName, string userName)
        {
            var fullName = string.Join(" ", new[] { firstName, lastName }.Where(n => !string.IsNullOrEmpty(n)));
            return string.IsNullOrEmpty(fullName) ? userName : fullName;
        }
    }
}
