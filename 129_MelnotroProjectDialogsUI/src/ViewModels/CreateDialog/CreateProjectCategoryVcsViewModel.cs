/*
 * Create-project category for version control, built on the shared template flow with
 * version-control details. It leaves unchanged which project types are offered and sets only its
 * name, category type and VersionControl location.
 */
using System;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Enums;
using Melnotro.ProjectDialogs.UI.Common;
using Melnotro.ProjectDialogs.UI.ViewModels.CreateDialog.Projects;

namespace Melnotro.ProjectDialogs.UI.ViewModels.CreateDialog
{
    public class CreateProjectCategoryVcsViewModel : CreateProjectCategoryBaseViewModel
    {
        public CreateProjectCategoryVcsViewModel(IProjectService projectService, IActiveConnectionProvider connectionProvider, ProjectDetailsVcsViewModel projectViewModel)
            : base(projectService, connectionProvider, projectViewModel)
        {
            // As in the cloud category, repository validation is switched off on the details view
            // model at construction.
            projectViewModel.CanValidateRepository = false;
        }

        public override string Name => "Version Control";
        public override ProjectCategoryType CategoryType => ProjectCategoryType.Vcs;
        public override LocationType Location => LocationType.VersionControl;
    }
}
