/*
 * Converts the focused, not yet managed project into a managed one by starting a server-side
 * convert task in the browser popup. Execute runs a fixed chain in which each step can stop it:
 * find the process definition, check that the project can be converted, clear release links to a
 * different vault, force a save when the project is dirty or not on disk, then work out the
 * version-control repository paths. Those paths and the project's folder go into the task URL.
 * GetState shows the command only when the connected vault supports the feature and the same
 * convertibility check passes.
 */
using System.Collections.Generic;
using System.IO;
using System.Web;
using Melnotro.Controls.Wpf.Dialogs;
using DXP;
using EDP;
using Workflow.Model;
using Workflow.Properties;
using Workflow.Util;
using Workflow.Util.Params;
using Workflow.ViewModels;
using Workflow.Views;
using IProject = RT_Workspace.IProject;

using Window = System.Windows.Window;

namespace Workflow.Command.ProjectCreation;

public class ConvertToManagedProjectCommand : AbstractPopupCommand, IProcessDefinitionProvider {
    /// <summary>
    /// These are the response keys of the two options in the continue-as-regular dialog; only
    /// Continue lets the conversion proceed.
    /// </summary>
    private const string Continue = "continue";
    private const string Cancel = "cancel";
    private ProcessDefinitionHelper helper;

    public ConvertToManagedProjectCommand(BrowserPopupViewModel browserPopupViewModel, WorkflowServerLiaison workflowServer) : base(browserPopupViewModel, workflowServer) {
        helper = new ProcessDefinitionHelper(WorkflowServer, this);
    }

    public override void Execute(IServerDocumentView argView, string argParameters) {
        var definition = helper.GetProcessDefinition(argParameters);
        if (definition == null) {
            return;
        }

        var project = DXPHelper.GetFocusedProject();
        if (!CanBeConverted(project)) {
            return;
        }

        // This runs before the dirty check. When it clears links it saves the project itself, and
        // a refusal from the user ends the command here.
        if (!ClearVaultLinks(project)) {
            return;
        }
        // A project that was never written to disk also needs saving, because the task URL carries
        // the folder of its file path.
        if (IsProjectModified(project) || !File.Exists(project.DM_ProjectFullPath())) {
            if (!DXP.Utils.ConfirmNoYes(Resources.Text_ShouldSaveProjectToBeConverted)) {
                return;
            }
            if (!CommandHelper.SaveProjectAndDocuments(argView)) {
                return;
            }
        }
        
        // Logic for under vcs/not under vcs copied from AD19 cmtWorkflowIntegratorHelper
        var actualizeProjectParamsResult = ActualizeProjectParams(project);
        if (!actualizeProjectParamsResult.Result) {
            return;
        }
        var defaultProjectLocation = UriHelper.PreparePathForUrl(Path.GetDirectoryName(project.DM_ProjectFullPath()));

        var projectRepositoryPath = string.Empty;//omit in URL params 
        var externalRepositoryPath = string.Empty;//omit in URL params 
        if (actualizeProjectParamsResult.IsProjectUnderVCS) {
            // HttpUtility.UrlEncode() -  if the url contains + char that are not changed to %20,
            // it leads to error in AD19 that "git author/committer must be specified",
            // when activities get from these params workspace and external repo
            projectRepositoryPath = HttpUtility.UrlEncode(actualizeProjectParamsResult.ProjectRepositoryPath);
            externalRepositoryPath = HttpUtility.UrlEncode(actualizeProjectParamsResult.ExternalRepositoryPath);
        }

        var argParametersForExecuteShowTaskCommand = $"{nameof(definition.Id)}={definition.Id}";
        var executor = new ShowTaskPopupCommand(BrowserPopupViewModel);
        executor.Execute(argParametersForExecuteShowTaskCommand, definition.Name, 
                         (id, sid) => WorkflowServer.StartConvertProjectAddress(sid, id, project.DM_ProjectFileName(), defaultProjectLocation,
                                                                                projectRepositoryPath, externalRepositoryPath).AbsoluteUri);
    }

    public GetStateResult GetState(IServerDocumentView document, IServerSecurity security, string argParameters) {
        var result = GetStateResult.CreateHiddenStateResult();

        // The feature check happens only here; Execute does not repeat it.
        if (WorkflowServer.Vault == null || !WorkflowServer.Vault.IsFeatureSupported("ConvertVCSProjectToManagedSupport")) {
            return result;
        }
        
        var project = DXPHelper.GetFocusedProject();
        if (!CanBeConverted(project)) {
            return result;
        }

        return helper.GetState(argParameters, true, security);
    }

    public IList<ProcessDefinitionDto> GetProcessDefinitions(bool refresh) {
        if (refresh) {
            WorkflowServer.PopulateProjectCreations();
        }

        return WorkflowServer.ProjectCreations;
    }

    /// <summary>
    /// Rejects a missing project, one that already has a managed GUID, one whose version-control
    /// provider type is cptGIT_SVN, and a child of a managed parent. Any other project may be
    /// converted.
    /// </summary>
    private bool CanBeConverted(IProject project) {
        if (project == null) {
            return false;
        }

        if (!string.IsNullOrEmpty(project.DM_ManagedProjectGUID())) {
            return false;
        }

        if(project.DM_GetVCSProject() is IVcsProject vcsP && vcsP.ProviderType() == TProviderType.cptGIT_SVN) {
            return false;
        }

        var parentProject = DXPHelper.GetParentProject(project);
        if (parentProject != null && !string.IsNullOrEmpty(parentProject.DM_ManagedProjectGUID())) {
            return false;
        }

        return true;
    }
    /// <summary>
    /// Checks the project document first, then each logical document, and stops at the first one
    /// that reports unsaved changes. Documents without a server document are skipped.
    /// </summary>
    private bool IsProjectModified(IProject project) {
        var projectServerDocument = project.DM_ServerDocument();
        if (projectServerDocument != null && projectServerDocument.GetModified()) {
            return true;
        }

        for (var i = 0; i < project.DM_LogicalDocumentCount(); ++i) {
            var serverDocument = project.DM_LogicalDocuments(i).DM_ServerDocument();
            if (serverDocument != null && serverDocument.GetModified()) {
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// Returns false only when the user declines to clear links. When the project's release vault
    /// GUID equals the connected enterprise vault's GUID, nothing is touched. Otherwise, each vault
    /// configuration holding a release item or revision GUID is cleared. The question is asked
    /// once, before the first change, so declining leaves every configuration as it was. The
    /// project is saved once at the end, and only if something was cleared.
    /// </summary>
    private bool ClearVaultLinks(IProject project) {
        if(project.DM_GetReleaseVaultGUID() == EnterpriseVaultGUID()) {
            return true;
        }
        var messageBoxResult = false;
        for(int i = 0, configurationsCount = project.DM_ConfigurationCount(); i < configurationsCount; ++i) {
            if(!(project.DM_Configurations(i) is IVaultConfiguration cfg)) {
                continue;
            }
            // A getter that throws is treated as returning an empty GUID, so that configuration
            // counts as unlinked.
            var releaseGuid = string.Empty;
            try {
                releaseGuid = cfg.DM_GetReleaseItemGUID();
            } catch {
                //this is known issue, untill AD19 HF 193 is deployed
            }
            var revGuid = string.Empty;
            try {
                revGuid = cfg.DM_GetCurrentRevisionGUID();
            } catch {
                //this is known issue, untill AD19 HF 193 is deployed
            }
            if (!string.IsNullOrEmpty(releaseGuid) || !string.IsNullOrEmpty(revGuid)) {
                if (!messageBoxResult && MessageBox.Show(Resources.Text_Confirmation, Resources.Text_ClearLinksRequired,
                                                  System.Windows.MessageBoxImage.Question, DialogButtons.Yes, DialogButtons.No) == DialogResult.No) { //mark that links exist
                    return false;
                }
                messageBoxResult = true;
                cfg.DM_SetReleaseItemGUID(string.Empty);
                cfg.DM_SetCurrentRevisionGUID(string.Empty);
            }
        }
        if(messageBoxResult) { //configurations were changed, clear the vaults
            SaveProjectFile(project);
        }
        return true;
    }
    private void SaveProjectFile(IProject project) => CommandHelper.SaveCurrentProject();
    
    /// <summary>
    /// Returns null when no server manager or enterprise vault is available; in that case, a
    /// project whose release vault GUID is also null compares equal in ClearVaultLinks.
    /// </summary>
    private string EnterpriseVaultGUID() {
        var dsm = EDP.Utils.GetDXPServerManager();
        if (dsm == null) {
            return null;
        }
        var vault = dsm.GetEnterpriseVault();
        return vault?.GetVaultGUID();
    }
    /// <summary>
    /// Result false tells Execute to stop. It defaults to false, so every early return in
    /// ActualizeProjectParams aborts the command. The two paths are filled only when the repository
    /// is not file-based.
    /// </summary>
    internal class ActualizeProjectParamsResult {
        public bool Result { get; set; }
        public bool IsProjectUnderVCS { get; set; }
        public string ProjectRepositoryPath { get; set; }
        public string ExternalRepositoryPath { get; set; }
    }


    /// <summary>
    /// Outside version control, the result is simply true with no paths. When a design vault is
    /// loaded, the root comes from its repository address. Otherwise the root and project name are
    /// split out of the auxiliary project path, reading the project file first when that path is
    /// empty. A missing root or VCS manager then aborts.
    /// </summary>
    private ActualizeProjectParamsResult ActualizeProjectParams(IProject project) {
        var result = new ActualizeProjectParamsResult();

        //copied from ConvertPrjDoc
        result.IsProjectUnderVCS = DXPHelper.IsProjectUnderVCS(project);
        if (!result.IsProjectUnderVCS) {
            result.Result = true;
            return result;
        }

        var projecVcsP = project.DM_GetVCSProject() as IVcsProject;

        string projectRepositoryPath, externalRepositoryPath;

        if (projecVcsP.DesignVault() != null) //means vcs project is loaded
        {
            externalRepositoryPath = GetRepositoryRoot(projecVcsP.DesignVault().GetRepositoryAddressOnly(), projecVcsP.GetAuxProj(), out projectRepositoryPath);
        } else {
            if (string.IsNullOrEmpty(projecVcsP.GetAuxProj())) {
                projecVcsP.LoadFromFile(project.DM_ProjectFullPath());
            }

            externalRepositoryPath = GetRepositoryRoot(projecVcsP.GetAuxProj(), out projectRepositoryPath);
            var vcsManager = DXPHelper.GetVcsManager();
            if (externalRepositoryPath.Length == 0 || vcsManager == null) { //external repo it's mandatory primary setting
                return result;
            }

            //'IVCSBasedProjectCommands' is only available for SVN.
            var vcsCommands = vcsManager as IVcsBasedProjectCommands;

            // When the manager exposes repository commands and no design vault is registered for
            // the root yet, a read-only main repository is added, using the folder that holds the
            // local project.
            if (vcsCommands != null) {

                //if such repo is already exists in VCS panel just use it
                var designVault = vcsCommands.GetDesignVaultByPath(externalRepositoryPath);

                if (designVault == null) {
                    var projectDir = Directory.GetParent(projecVcsP.GetLocalProj()).FullName;
                    vcsCommands.AddVCSRepository("new", externalRepositoryPath, "", projectDir, TProviderType.cptReadOnly, TCreateKind.ckExistingNonRemovable, TRepositoryType.rtMain);
                }
            }
        }
        
        //if a project with external repo path its a simple Read Only project, we need show the Dlg2, 
        //otherwise if Workspace and External repo paths are defined we can continue
        if (!externalRepositoryPath.ToLowerInvariant().StartsWith("file")) {
            result.Result = true;
            result.ProjectRepositoryPath = projectRepositoryPath;
            result.ExternalRepositoryPath = externalRepositoryPath;
        } else {
            var projectName = Path.GetFileNameWithoutExtension(project.DM_ProjectFullPath());
            result.Result = ShowDialogContinueAsRegular(projectName, externalRepositoryPath);
        }
        return result;
    }

    /// <summary>
    /// Both inputs are URL-decoded. The returned root is the decoded address, and projectPath is
    /// the last segment of the decoded location; for example, "trunk/My%20Board/Board.PrjPcb" gives
    /// "Board.PrjPcb".
    /// </summary>
    public static string GetRepositoryRoot(string repositoryAddressOnly, string locationInRepository, out string projectPath) {
        var getRepoAddrOnly = HttpUtility.UrlDecode(repositoryAddressOnly);
        var getLocInRepo = HttpUtility.UrlDecode(locationInRepository);
        projectPath = Path.GetFileName(getLocInRepo);
        return getRepoAddrOnly;
    }

    /// <summary>
    /// Splits a URL-decoded path into root and last segment by removing the last occurrence of the
    /// segment together with the separator before it. Example: "C:/repo/Proj%201" decodes to
    /// "C:/repo/Proj 1", the name "Proj 1" starts at index 8, and removing 7 characters from index
    /// 7 leaves "C:/repo". A path ending in a separator has an empty last segment, so both outputs
    /// stay empty.
    /// </summary>
    public static string GetRepositoryRoot(string auxProj, out string outProjectPath) {
        outProjectPath = string.Empty;

        var repositoryRoot = string.Empty;
        var getAuxP = HttpUtility.UrlDecode(auxProj);
        var prjName = Path.GetFileName(getAuxP);
        if (!string.IsNullOrEmpty(prjName)) {
            outProjectPath = prjName;
            var index = getAuxP.LastIndexOf(outProjectPath);
            repositoryRoot = getAuxP.Remove(index - 1, outProjectPath.Length + 1);
        }
        return repositoryRoot;
    }

    //show dialog about reinit vcs repo, get responsekey
    private bool ShowDialogContinueAsRegular(string projectName, string currExtRepoPath) {
        // The dialog is modal, so ResponseKey is read only after it closes; any key other than
        // Continue stops the conversion.
        var vm = new OptionsDialogViewModel {
            MessageText = string.Format(Resources.Text_CannotConvertProject, projectName),
            Options = {
                new Option(ConvertToManagedProjectCommand.Continue, Resources.Text_ConvertAsRegular, Resources.Text_ConvertAsRegular_Description),
                new Option(ConvertToManagedProjectCommand.Cancel, Resources.Text_Cancel, string.Empty)
            }
        };
        var view = new OptionsDialog(vm);
        ((Window)view).ShowDialog();
        var continueToCreate = vm.ResponseKey == Continue;
        return continueToCreate;
    }
}
