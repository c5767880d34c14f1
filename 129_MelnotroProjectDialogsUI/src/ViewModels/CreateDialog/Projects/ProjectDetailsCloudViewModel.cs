/*
 * Adds to the version-controlled project details a server folder kept in step with the model,
 * sharing, and the default ACL loaded at Init. Validation runs the base checks first, then a local
 * check of any server folder. When connected, it also asks the server about the name, the folder
 * and the repository, and the first real fault becomes the error text. Built parameters gain the
 * managed flag and the vault folder path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Enums;
using Melnotro.ProjectDialogs.UI.ViewModels.Common.ParameterEditor;
using Melnotro.ProjectDialogs.UI.ViewModels.Common.ProjectSharing;
using Melnotro.Sdk.DxpAppServer.Projects;

namespace Melnotro.ProjectDialogs.UI.ViewModels.CreateDialog.Projects
{
    /// <summary>
    /// The details of a new managed project of the connected server: besides a version-controlled
    /// project's, the server folder it is kept in, whom it is shared with and the ACL it gets; its
    /// name, server folder and repository folder are also checked by the server.
    /// </summary>
    public class ProjectDetailsCloudViewModel : ProjectDetailsVcsViewModel
    {
        /// <summary>
        /// Mirrored into Model.ServerFolder whenever it changes.
        /// </summary>
        private string serverFolder;

        public ProjectDetailsCloudViewModel(IActiveConnectionProvider activeConnectionProvider, IProjectService projectService,
            INewProjectValidator projectValidator, IRcsMenuManager menuManager, IVersionControlProvider vcsProvider,
            IMessageBoxService messageBoxService, IMainDialogService mainDialogService, CreateProjectModel model,
            ParameterEditorViewModel parametersVm, ProjectSharingViewModel projectSharing, DefaultProjectAclViewModel sharingPermissionsVm)
            : base(projectService, projectValidator, vcsProvider, messageBoxService, mainDialogService, model, parametersVm)
        {
            ConnectionProvider = activeConnectionProvider;
            MenuManager = menuManager;
            ProjectSharing = projectSharing;
            SharingPermissions = sharingPermissionsVm;
        }

        protected IActiveConnectionProvider ConnectionProvider { get; }

        protected IRcsMenuManager MenuManager { get; }

        public ProjectSharingViewModel ProjectSharing { get; }

        public DefaultProjectAclViewModel SharingPermissions { get; }

        protected override ProjectCategoryType RepositoryCategory => ProjectCategoryType.Server;

        /// <summary>The path of the server folder the project is kept in.</summary>
        public string ServerFolder
        {
            get => serverFolder;
            set
            {
                // The model is written only when Set reports a change. For example, Init setting
                // string.Empty over a null field updates the model, but setting the same text
                // again does not.
                if (Set(ref serverFolder, value))
                    Model.ServerFolder = value;
            }
        }

        /// <summary>Whether the client is connected to a workspace (not to an on-premises server).</summary>
        public bool IsConnectedToWorkspace => ConnectionProvider.IsConnected && ConnectionProvider.IsWorkspace;

        public override void Init()
        {
            base.Init();
            ServerFolder = string.Empty;
            // The local storage default and the sharing permissions are reloaded on each Init.
            SetDefaultLocalStorage(ProjectService.GetDefaultPathForManagedProject());
            SharingPermissions.Load();
        }

        protected override string GetValidationError()
        {
            // Base-class errors take precedence; the first non-null error is returned.
            var error = base.GetValidationError();
            if (error != null)
                return error;
            // The server folder is optional: an empty one skips this check.
            if (!string.IsNullOrEmpty(ServerFolder) && !ProjectValidator.ValidateServerFolder(ServerFolder, out error))
                return error;
            // Offline, the server checks are skipped and the details count as valid.
            if (!ConnectionProvider.IsConnected)
                return null;

            // The name is always sent. The folder is sent only when set, and the repository GUID
            // and path only when a repository folder is available.
            var toCheck = new Dictionary<ProjectPropertyName, string> { [ProjectPropertyName.ProjectName] = Name };
            if (!string.IsNullOrEmpty(ServerFolder))
                toCheck[ProjectPropertyName.VaultFolderPath] = ServerFolder;
            if (IsRepositoryFolderAvailable)
            {
                toCheck[ProjectPropertyName.RepositoryGuid] = Repository.Guid;
                toCheck[ProjectPropertyName.RepositoryPath] = RepositoryFolder;
            }
            // Results with ErrorType Unknown are ignored. A null result list or no remaining fault
            // means valid.
            var fault = ProjectValidator.ValidateOnServer(toCheck)?.FirstOrDefault(r => r.ErrorType != ProjectPropertyErrorType.Unknown);
            // A fault on ProjectName with suggested value "Board2" gives "ProjectName: <error
            // type> (suggested: Board2)"; without a suggestion the parenthesis is left out.
            return fault == null ? null : $"{fault.PropertyName}: {fault.ErrorType}" +
                (string.IsNullOrEmpty(fault.SuggestedValue) ? string.Empty : $" (suggested: {fault.SuggestedValue})");
        }

        public override string BuildParameters()
        {
            // For a base string "X" and folder "Designs", the result is
            // "X|Managed=True|VaultFolderPath=Designs"; with no folder it is "X|Managed=True".
            var parameters = base.BuildParameters() + "|Managed=True";
            if (!string.IsNullOrEmpty(ServerFolder))
                parameters += "|VaultFolderPath=" + ServerFolder;
            return parameters;
        }

        /// <summary>
        /// The ACLs come from the sharing permissions loaded in Init.
        /// </summary>
        public override IEnumerable<ACLObject> GetProjectDefaultAcls() => SharingPermissions.GetAcls();
    }
}
