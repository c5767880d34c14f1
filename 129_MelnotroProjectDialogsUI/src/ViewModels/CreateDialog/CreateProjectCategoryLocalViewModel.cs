/*
 * Create-project category for templates saved to local file storage, shown under the fixed name
 * Local Projects with FileSystem location; template loading, type support and validation all come
 * unchanged from the base class.
 */
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Enums;
using Melnotro.ProjectDialogs.UI.Common;
using Melnotro.ProjectDialogs.UI.ViewModels.CreateDialog.Projects;

namespace Melnotro.ProjectDialogs.UI.ViewModels.CreateDialog
{
    public class CreateProjectCategoryLocalViewModel : CreateProjectCategoryBaseViewModel
    {
        public CreateProjectCategoryLocalViewModel(IProjectService projectService, IActiveConnectionProvider connectionProvider, ProjectDetailsViewModel projectViewModel)
            : base(projectService, connectionProvider, projectViewModel)
        {
        }

        public override string Name => "Local Projects";

        public override ProjectCategoryType CategoryType => ProjectCategoryType.LocalFileStorage;

        public override LocationType Location => LocationType.FileSystem;
    }
}
