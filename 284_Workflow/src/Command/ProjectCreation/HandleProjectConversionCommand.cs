/*
 * Links an existing local project to a managed project on the server and, if the project is not
 * yet under version control, adds it to a design repository. Execute reads and URL-decodes the
 * parameters. ExecuteImpl then makes the project current, stores a local path preference and
 * copies server parameters. It writes the vault and managed project GUIDs, resaves schematic and
 * PCB documents and registers the folder in version control. Afterwards it starts the comments
 * viewer module if needed, refreshes the workspace and VCS views and sets the browser field's
 * result element to true. The early error returns skip that marker.
 */
namespace Workflow.Command.ProjectCreation
{
    using DXP;
    using Workflow.Log;
    using Workflow.Util.Params;
    using Workflow.ViewModels;
    using static Workflow.Util.CommandHelper;
    using static Workflow.Util.DXPHelper;

    public class HandleProjectConversionCommand : AbstractPopupCommand
    {
        public HandleProjectConversionCommand(BrowserPopupViewModel browserPopupViewModel, WorkflowServerLiaison workflowServer)
            : base(browserPopupViewModel, workflowServer)
        {
        }

        public override void Execute(IServerDocumentView argView, string argParameters)
        {
            var parametersHelper = new ParametersHelper(argParameters);
            var fieldId = parametersHelper.GetRequiredStringParameter("FieldId");
            var vaultGuid = parametersHelper.GetRequiredStringParameter("VaultGUID");
            var managedProjectGuid = parametersHelper.GetRequiredStringParameter("ProjectGUID");
            // Only DesignVault and ProjectFullPath are URL-decoded; the other values are used as
            // received.
            var designVaultName = System.Web.HttpUtility.UrlDecode(parametersHelper.GetRequiredStringParameter("DesignVault"));
            var projectVcsPath = parametersHelper.GetRequiredStringParameter("ProjectVCSPath");
            var projectFullPath = System.Web.HttpUtility.UrlDecode(parametersHelper.GetRequiredStringParameter("ProjectFullPath"));

            ExecuteImpl(fieldId, vaultGuid, managedProjectGuid, designVaultName, projectVcsPath, projectFullPath);
        }

        private void ExecuteImpl(
            string fieldId,
            string vaultGuid,
            string managedProjectGuid,
            string designVaultName,
            string projectVcsPath,
            string projectFullPath
        )
        {
            // The path must match a project open in the workspace; otherwise an error is shown and
            // nothing is changed.
            var project = (GlobalVars.DXPWorkSpace as IWorkspace)?.DM_GetProjectFromPath(projectFullPath);

            if (project == null)
            {
                Utils.ShowError("Failed to find project", string.Empty);
                return;
            }

            // Making the project current matters because SetManagedProjectGUID saves the current
            // project, not a project passed to it.
            project.DM_SetAsCurrentProject();

            // Read before any change, so it reflects whether the project was under version control
            // when the command started.
            var isProjectUnderVcs = IsProjectUnderVCS(project);

            // Errors in these two helpers are shown but do not stop the conversion.
            StoreManagedProjectLocalPath(projectFullPath, managedProjectGuid);
            SetServerProjectParameters(project, managedProjectGuid);

            // DM_BeginUpdate and DM_EndUpdate bracket the GUID writes; inside that bracket,
            // SetManagedProjectGUID writes the managed GUID again and saves the project.
            project.DM_BeginUpdate();
            project.DM_SetReleaseVaultGUID(vaultGuid);
            project.DM_SetManagedProjectGUID(managedProjectGuid);
            SetManagedProjectGUID(project, managedProjectGuid);
            project.DM_EndUpdate();

            ResaveDocuments(project);

            if (!isProjectUnderVcs)
            {
                ((IDMObject)project).DM_SetVCSProject((object)null);

                // A missing repository stops the command here, after the GUIDs have been written
                // and documents resaved, so those changes remain.
                var designVault = GlobalVars.EDesignData.GetVcsBasedProjectActions().FindDesignVaultByName(designVaultName);
                if (designVault == null)
                {
                    Utils.ShowError($"Failed to find repository {designVaultName}", string.Empty);
                    return;
                }

                AddProjectFolderToVcs(project, designVault, project.DM_ProjectFullPath(), projectVcsPath);
            }

            ShowCommentsViewer();
            RefreshWorkspace(project);
            RefreshProjectVCS();

            // Example: FieldId "conv" targets the element "conv-command-result".
            var resultFieldId = $"{fieldId}-command-result";
            BrowserPopupViewModel.SetElementAttributeValue(resultFieldId, "data-command-result", "true");
        }

        private void StoreManagedProjectLocalPath(string projectFullPath, string managedProjectGuid)
        {
            var managedProjectsService = (EDP.Utils.GetDXPServerManager().GetProjectsService() as IEDMS_ManagedProjectsService);
            if (managedProjectsService == null)
            {
                Utils.ShowError("ProjectService is not available", string.Empty);
                return;
            }

            var userId = EDP.Utils.GetDXPServerManager().GetUserInfo().GetGUID();
            // Stores the folder that holds the project file for the current user, e.g. Work\Board
            // for Work\Board\Board.PrjPcb.
            managedProjectsService.GetPreferences().SetManagedProjectLocalPath(userId, managedProjectGuid, System.IO.Path.GetDirectoryName(projectFullPath));
        }

        private void SetManagedProjectGUID(IProject project, string managedProjectGuid)
        {
            project.DM_SetManagedProjectGUID(managedProjectGuid);
            SaveCurrentProject();
        }

        private void RefreshWorkspace(IProject project)
        {
            project.DM_RefreshInWorkspaceForm();
        }

        private void AddProjectFolderToVcs(IProject project, IVcsDesignVault designVault, string projectFileName, string projectVCSPath)
        {
            IEDesignData_VcsBasedProjectActions vcsBasedProjectActions = GlobalVars.EDesignData.GetVcsBasedProjectActions();
            // Does nothing when the project already has a VCS project or the VCS actions are
            // unavailable; otherwise adds the project and then its folder.
            if (project != null && ((IDMObject)project).DM_GetVCSProject() == null && vcsBasedProjectActions != null)
            {
                vcsBasedProjectActions.AddProjectToVCS(null, designVault, projectFileName, projectVCSPath, null);
                vcsBasedProjectActions.AddProjectFolderToVCS(null, designVault, projectFileName, projectVCSPath);
            }
        }

        /// <summary>
        /// Runs in three passes. First it opens every SCH or PCB document that is not loaded. Then
        /// it saves every loaded SCH or PCB document in Binary format. Last it closes only the
        /// documents this method opened, leaving the ones that were already open. Documents that
        /// fail to open are skipped.
        /// </summary>
        private void ResaveDocuments(IProject project)
        {
            var docsForClose = new System.Collections.Generic.List<IServerDocument>();
            for (var i = 0; i < project.DM_LogicalDocumentCount(); i++)
            {
                var document = EDP.IProjectHelper.DM_LogicalDocuments(project, i);
                var docPath = document.DM_FullPath();
                var docKind = document.DM_DocumentKind();
                var serverDocument = EDP.IDocumentHelper.DM_ServerDocument(document);

                if (IsPcbOrSch(docKind) && serverDocument == null)
                {
                    serverDocument = DXP.IClientHelper.OpenDocument(DXP.GlobalVars.Client, docKind, docPath);
                    if (serverDocument != null)
                    {
                        docsForClose.Add(serverDocument);
                    }
                }
            }

            for (var i = 0; i < project.DM_LogicalDocumentCount(); i++)
            {
                var document = EDP.IProjectHelper.DM_LogicalDocuments(project, i);
                var docKind = document.DM_DocumentKind();
                var serverDocument = EDP.IDocumentHelper.DM_ServerDocument(document);

                if (IsPcbOrSch(docKind) && serverDocument != null)
                {
                    serverDocument.DoFileSave("Binary");
                }
            }

            foreach (var doc in docsForClose)
            {
                GlobalVars.Client.CloseDocument(doc);
            }
        }

        private bool IsPcbOrSch(string docKind)
        {
            // Exact, case-sensitive match on the two kinds.
            return docKind == "SCH" || docKind == "PCB";
        }

        private void SetServerProjectParameters(IProject project, string managedProjectGuid)
        {
            var managedProjectsService = EDP.Utils.GetDXPServerManager().GetProjectsService() as IEDMS_ManagedProjectsService;
            if (managedProjectsService == null)
            {
                Utils.ShowError("ProjectService is not available", string.Empty);
                return;
            }

            string msg;
            var managedProject = managedProjectsService.GetProjectByGUID(managedProjectGuid, out msg);
            if (managedProject == null)
            {
                Utils.ShowError($"Failed to find project by guid {managedProjectGuid}. Error message {msg}", string.Empty);
                return;
            }

            // Entries that are not project parameters are skipped; each one found is added to the
            // local project, or overwritten by name.
            for (int i = 0; i < managedProject.GetParameters().GetCount(); i++)
            {
                if (managedProject.GetParameters().Get(i) is IEDMS_ManagedProjectParameter paramValue)
                {
                    Util.DXPHelper.AddOrSetParameter(project, paramValue.GetParameterName(), paramValue.GetParameterValue());
                }
            }
        }

        private void ShowCommentsViewer()
        {
            const string CommentsViewerModuleName = "Melnotro.CommentsViewer";

            // The module is started only when it is not already loaded; a failed start is logged
            // as a warning and the conversion goes on.
            if (GlobalVars.Client.GetServerModuleByName(CommentsViewerModuleName) == null)
            {
                var isCommentViewerStartup = GlobalVars.Client.StartServer(CommentsViewerModuleName);
                if (!isCommentViewerStartup)
                {
                    Logger.Warn("Failed to start Comments viewer");
                    return;
                }

                GlobalVars.Client.GetServerModuleByName(CommentsViewerModuleName);
            }
        }
    }
}
