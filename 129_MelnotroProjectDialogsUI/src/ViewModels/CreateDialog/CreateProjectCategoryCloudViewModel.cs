/*
 * Create-project category for the connected server. It reuses the base template flow but names
 * itself after the server and refuses filesystem and unknown project types. It is shown only while
 * connected and while IsManagedProjectCreationTakenOver is false.
 */
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Enums;
using Melnotro.ProjectDialogs.UI.Common;
using Melnotro.ProjectDialogs.UI.ViewModels.CreateDialog.Projects;

namespace Melnotro.ProjectDialogs.UI.ViewModels.CreateDialog
{
    public class CreateProjectCategoryCloudViewModel : CreateProjectCategoryBaseViewModel
    {
        private string name;
        public CreateProjectCategoryCloudViewModel(IActiveConnectionProvider connectionProvider, IProjectService projectService, ProjectDetailsCloudViewModel projectViewModel)
            : base(projectService, connectionProvider, projectViewModel)
        {
            // Repository validation is turned off on the cloud project details.
            projectViewModel.CanValidateRepository = false;
        }

        /// <summary>
        /// The server name is fetched on first read and then cached, so a later change of server is
        /// not reflected.
        /// </summary>
        public override string Name => name ?? (name = ConnectionProvider.GetServerName());

        public override ProjectCategoryType CategoryType => ProjectCategoryType.KnownCloudProvider;

        /// <summary>
        /// Filesystem and Unknown are rejected here; every other type falls through to the service
        /// check.
        /// </summary>
        protected override bool IsSupportedProjectType(ProjectType type)
        {
            switch (type)
            {
                case ProjectType.Filesystem:
                case ProjectType.Unknown:
                    return false;
            }

            return base.IsSupportedProjectType(type);
        }

        public override bool IsShown => ConnectionProvider.IsConnected && !ProjectService.IsManagedProjectCreationTakenOver();

        /// <summary>
        /// Workspace when the connection is a workspace, otherwise Organization.
        /// </summary>
        public override LocationType Location => ConnectionProvider.IsWorkspace ? LocationType.Workspace : LocationType.Organization;
    }
}
