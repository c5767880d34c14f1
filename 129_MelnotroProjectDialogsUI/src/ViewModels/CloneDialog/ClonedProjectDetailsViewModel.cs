/*
 * Fills the new-project form for cloning and turns it into the clone request. Init seeds the
 * inherited details from the source project: a name with " - Copy" appended, a repository folder
 * based on that name, the source's repository when it is found, that repository's default working
 * copy as local storage, and whether version control is used. TryGetValidTargetProject validates
 * the form and hands this view model to TargetProjectBuilder, which reads its fields into a
 * ClonedManagedProject.
 */
using System;
using System.IO;
using System.Linq;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.Interfaces.Mappers;
using Melnotro.ProjectDialogs.UI.ViewModels.Common;
using Melnotro.ProjectDialogs.UI.ViewModels.Common.ParameterEditor;
using Melnotro.ProjectDialogs.UI.ViewModels.Common.ProjectSharing;
using Melnotro.ProjectDialogs.UI.ViewModels.CreateDialog.Common;
using Melnotro.ProjectDialogs.UI.ViewModels.CreateDialog.Projects;
using ClonedManagedProject = Melnotro.ProjectDialogs.Interfaces.Dto.ClonedManagedProject;

namespace Melnotro.ProjectDialogs.UI.ViewModels.CloneDialog
{
    public class ClonedProjectDetailsViewModel : ProjectDetailsCloudViewModel
    {
        private const string ClonedProjectNameSuffix = " - Copy";

        private readonly IProjectParameterToFeatureMapper projectParameterToFeatureMapper;
        private readonly TargetProjectBuilder targetProjectBuilder;

        public ClonedProjectDetailsViewModel(IActiveConnectionProvider activeConnectionProvider,
            IProjectService projectService,
            INewProjectValidator projectValidator,
            IRcsMenuManager menuManager,
            IVersionControlProvider vcsProvider,
            IMessageBoxService messageBoxService,
            IMainDialogService mainDialogService,
            CreateProjectModel model,
            ParameterEditorViewModel parametersVm,
            ProjectSharingViewModel projectSharing,
            IProjectParameterToFeatureMapper projectParameterToFeatureMapper,
            TargetProjectBuilder targetProjectBuilder,
            DefaultProjectAclViewModel sharingPermissionsVm)
            : base(activeConnectionProvider, projectService, projectValidator, menuManager, vcsProvider, messageBoxService, mainDialogService, model, parametersVm, projectSharing, sharingPermissionsVm)
        {
            this.projectParameterToFeatureMapper = projectParameterToFeatureMapper;
            this.targetProjectBuilder = targetProjectBuilder;
        }

        public void Init(Interfaces.Dto.Project sourceProject)
        {
            // Null is rejected before base.Init runs, so a failed call leaves the form untouched.
            if (sourceProject == null)
            {
                throw new ArgumentNullException(nameof(sourceProject));
            }

            base.Init();

            // A null or empty NAME falls back to HRID, and with NAME "Alpha" the default name is
            // "Alpha - Copy".
            var newProjectName = !string.IsNullOrEmpty(sourceProject.NAME) ? sourceProject.NAME : sourceProject.HRID;
            SetDefaultProjectName(newProjectName + ClonedProjectNameSuffix);
            // Name is read after SetDefaultProjectName, so the folder follows whatever Name holds
            // at that point.
            SetDefaultRepositoryFolder(Name);

            if (!string.IsNullOrEmpty(sourceProject.REPOSITORYGUID))
            {
                // GUIDs are matched ignoring case, and with an empty GUID or no match Repository
                // keeps its earlier value.
                var sourceRepository = Repositories.FirstOrDefault(repo => string.Equals(repo.Guid, sourceProject.REPOSITORYGUID, StringComparison.OrdinalIgnoreCase));
                if (sourceRepository != null)
                {
                    Repository = sourceRepository;
                }
            }

            // With no repository selected, null is passed as the default local storage.
            SetDefaultLocalStorage(Repository?.DefaultWorkingCopy);

            if (sourceProject.Parameters != null)
            {
                // Version control is turned off when the source parameters include the simple-sync
                // one, and with null parameters UseVersionControl is left as it was.
                UseVersionControl = !projectParameterToFeatureMapper.HasSimpleSyncParameter(sourceProject.Parameters);
            }
        }

        public bool TryGetValidTargetProject(out ClonedManagedProject targetProject)
        {
            targetProject = null;

            // Returns false with a null target when validation fails, so CloneDialogViewModel
            // leaves the dialog open.
            if (!Validate(true))
            {
                return false;
            }

            targetProject = targetProjectBuilder.Build(this);
            return true;
        }

        /// <summary>
        /// Makes the current Name the base class's default project name.
        /// </summary>
        protected override string GetDefaultProjectName()
        {
            return Name;
        }
    }

    public class TargetProjectBuilder
    {
        public ClonedManagedProject Build(ClonedProjectDetailsViewModel viewModel)
        {
            // RepositoryPath is empty when no repository folder is available. WorkingCopyDir joins
            // local storage and name, so "C:\Work" and "Alpha - Copy" give "C:\Work\Alpha - Copy",
            // and Path.Combine throws if either is null.
            ClonedManagedProject targetProject = new ClonedManagedProject
            {
                Name = viewModel.Name,
                Description = viewModel.Description,
                RepositoryPath = viewModel.IsRepositoryFolderAvailable ? viewModel.RepositoryFolder : string.Empty,
                ServerFolder = viewModel.ServerFolder,
                WorkingCopyDir = Path.Combine(viewModel.LocalStorage, viewModel.Name),
                VcsDesignVault = viewModel.Repository?.Provider,
                Parameters = BuildParameters(viewModel.GetProjectParameters())
            };
            return targetProject;
        }

        private ManagedProjectParameter[] BuildParameters(ProjectParameter[] parameters)
        {
            // Maps each parameter to a name/value DTO in the same order.
            var parametersDto = parameters.Select(p => new ManagedProjectParameter
            {
                ParameterName = p.Name,
                ParameterValue = p.Value
            }).ToList();
            return parametersDto.ToArray();
        }
    }
}
