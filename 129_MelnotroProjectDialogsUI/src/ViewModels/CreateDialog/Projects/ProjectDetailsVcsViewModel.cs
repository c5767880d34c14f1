/*
 * Extends the local project details with a version-control target. Init fills the repository list
 * from the provider for RepositoryCategory, picks the first repository and seeds the folder from
 * the project name. IsRepositoryFolderAvailable depends on both UseVersionControl and Repository,
 * and it gates both the extra validation and the extra parameters. A project with no repository,
 * or with version control switched off, is therefore validated and built exactly as the base does
 * it. Until Init runs, Repositories is empty and Repository is null.
 */
using System;
using System.Linq;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.Common.ParameterEditor;

namespace Melnotro.ProjectDialogs.UI.ViewModels.CreateDialog.Projects
{
    /// <summary>
    /// The details of a new project kept in version control: besides the local project's, the
    /// repository it goes to and the folder in it (checked when the category asks for it).
    /// </summary>
    public class ProjectDetailsVcsViewModel : ProjectDetailsViewModel
    {
        private Repository repository;
        /// <summary>
        /// Starts as an empty array rather than null, so bindings and FirstOrDefault see no
        /// repositories before Init.
        /// </summary>
        private Repository[] repositories = new Repository[0];
        private string repositoryFolder;
        private bool useVersionControl = true;

        public ProjectDetailsVcsViewModel(IProjectService projectService, INewProjectValidator projectValidator,
            IVersionControlProvider vcsProvider, IMessageBoxService messageBoxService, IMainDialogService mainDialogService,
            CreateProjectModel model, ParameterEditorViewModel parametersVm)
            : base(projectService, projectValidator, messageBoxService, mainDialogService, model, parametersVm)
        {
            VcsProvider = vcsProvider;
        }

        protected IVersionControlProvider VcsProvider { get; }

        /// <summary>
        /// Virtual so a subclass can list another category's repositories; Init passes this value
        /// to GetRepositories.
        /// </summary>
        protected virtual ProjectCategoryType RepositoryCategory => ProjectCategoryType.VersionControl;

        public Repository[] Repositories { get => repositories; private set => Set(ref repositories, value); }

        public Repository Repository { get => repository; set => Set(ref repository, value); }

        public string RepositoryFolder { get => repositoryFolder; set => Set(ref repositoryFolder, value); }

        /// <summary>Whether the project goes to version control (and so has a repository folder).</summary>
        public bool UseVersionControl
        {
            get => useVersionControl;
            set
            {
                // Set returns true only when the value changed, so the dependent
                // IsRepositoryFolderAvailable is re-raised only then.
                if (Set(ref useVersionControl, value))
                    OnPropertyChanged(nameof(IsRepositoryFolderAvailable));
            }
        }

        public bool IsRepositoryFolderAvailable => UseVersionControl && Repository != null;

        /// <summary>Whether the repository folder is checked before the project is made.</summary>
        public bool CanValidateRepository { get; set; } = true;

        public override void Init()
        {
            base.Init();
            // A null from the provider becomes an empty array, so FirstOrDefault below yields null
            // and IsRepositoryFolderAvailable is false.
            Repositories = VcsProvider.GetRepositories(RepositoryCategory) ?? new Repository[0];
            Repository = Repositories.FirstOrDefault();
            UseVersionControl = true;
            // The folder defaults to the project's Name as base.Init left it.
            SetDefaultRepositoryFolder(Name);
        }

        public void SetDefaultRepositoryFolder(string folder) => RepositoryFolder = folder;

        protected override string GetValidationError()
        {
            var error = base.GetValidationError();
            // The folder is checked only when base validation passed, checking is on and a folder
            // applies; a null folder reaches the validator as an empty string, and the validator's
            // message replaces the base's null.
            if (error == null && CanValidateRepository && IsRepositoryFolderAvailable
                && !ProjectValidator.ValidateRepositoryFolder(RepositoryFolder ?? string.Empty, out error))
                return error;
            return error;
        }

        public override string BuildParameters()
        {
            var parameters = base.BuildParameters();
            if (IsRepositoryFolderAvailable)
                parameters += "|RepositoryGUID=" + Repository.Guid + "|RepositoryPath=" + RepositoryFolder;
            return parameters;
        }
    }
}
