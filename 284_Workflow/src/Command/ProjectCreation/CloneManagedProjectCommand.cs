/*
 * Starts the server-side clone-project task for a managed project and decides whether that command
 * is shown. Execute and GetState both first rewrite ';' separators to '|'. They then resolve the
 * managed project GUID from the parameters or, failing that, from the focused project. Execute
 * closes any open managed-project open dialog and hands the process definition id to
 * ShowTaskPopupCommand, with a URL builder that carries the GUID and the default project location.
 * GetState hides the command when no GUID is found, or when the focused project belongs to a vault
 * other than the connected server's.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Web;
using DXP;
using EDP;
using Workflow.Log;
using Workflow.Model;
using Workflow.Util;
using Workflow.Util.Params;
using Workflow.ViewModels;
using IProject = RT_Workspace.IProject;

namespace Workflow.Command.ProjectCreation;

public class CloneManagedProjectCommand : AbstractPopupCommand, IProcessDefinitionProvider {
    /// <summary>
    /// These are the Win32 message and system command that together ask a window to close, as if
    /// its title-bar close button were pressed.
    /// </summary>
    private const uint WM_SYSCOMMAND = 0x0112;
    private const int SC_CLOSE = 0xF060;

    private ProcessDefinitionHelper procDefhelper;

    public CloneManagedProjectCommand(BrowserPopupViewModel browserPopupViewModel, WorkflowServerLiaison workflowServer) : base(browserPopupViewModel, workflowServer) {
        procDefhelper = new ProcessDefinitionHelper(WorkflowServer, this);
    }

    public override void Execute(IServerDocumentView argView, string argParameters) {
        CleanupParameters(ref argParameters);
        var definition = procDefhelper.GetProcessDefinition(argParameters);
        if (definition == null) {
            return;
        }

        var managedProjectGUID = GetManagedProjectGUIDFromParams(argParameters, out _);
        if (string.IsNullOrEmpty(managedProjectGUID)) {
            DXP.Utils.ShowError(string.Format(Properties.Resources.Text_RequiredParamIsMissing, "ManagedProjectGUID"), "");
            return;
        }

        // The dialog is closed before the popup opens; if no such dialog is found, the clone still
        // goes ahead.
        CloseOpenManagedProjectDialog();

        var defaultProjectLocation = UriHelper.PreparePathForUrl(DXPHelper.GetDefaultProjectLocation(true));
        var argParametersForExecuteShowTaskCommand = $"{nameof(definition.Id)}={definition.Id}";

        var executor = new ShowTaskPopupCommand(BrowserPopupViewModel);
        // ShowTaskPopupCommand calls the lambda as (id, sessionId), while the server call takes
        // the session first, so the two arguments are passed in swapped order.
        executor.Execute(argParametersForExecuteShowTaskCommand, definition.Name,
                         (id, sid) => WorkflowServer.StartCloneProjectAddress(sid, id, managedProjectGUID, defaultProjectLocation).AbsoluteUri);
    }

    /// <summary>
    /// An explicit ManagedProjectGUID parameter wins and leaves project null. Only when that
    /// parameter is missing or empty is the focused project consulted, so project is non-null only
    /// on that fallback. A focused project without a GUID yields the empty default.
    /// </summary>
    private static string GetManagedProjectGUIDFromParams(string argParameters, out IProject project) {
        project = null;
        var paramHelper = new ParametersHelper(argParameters);
        var managedProjectGuid = paramHelper.GetOptionalStringParameter("ManagedProjectGUID", "");
        if(string.IsNullOrEmpty(managedProjectGuid)) {
            project = DXPHelper.GetFocusedProject();
            managedProjectGuid = project?.DM_ManagedProjectGUID() ?? managedProjectGuid;
        }
        return managedProjectGuid;
    }

    public GetStateResult GetState(IServerDocumentView document, IServerSecurity security, string argParameters) {
        CleanupParameters(ref argParameters);
        var managedProjectGuid = GetManagedProjectGUIDFromParams(argParameters, out var project);
        if(string.IsNullOrEmpty(managedProjectGuid)) {
            return GetStateResult.CreateHiddenStateResult();
        }

        // The vault check applies only to a GUID taken from the focused project; an explicit GUID
        // skips it. The comparison ignores case, and a null on both sides counts as equal.
        if(project != null) {
            var projectVaultGuid = project.DM_GetReleaseVaultGUID();
            var currentVaultGuid = WorkflowServer.Vault?.GetVaultGUID();
            var sameVault = string.Equals(projectVaultGuid, currentVaultGuid, StringComparison.OrdinalIgnoreCase);
            if(!sameVault) {
                return GetStateResult.CreateHiddenStateResult();
            }
        }

        return procDefhelper.GetState(argParameters, true, security);
    }

    public IList<ProcessDefinitionDto> GetProcessDefinitions(bool refresh) {
        if (refresh) {
            WorkflowServer.PopulateProjectCreations();
        }

        return WorkflowServer.ProjectCreations;
    }

    /// <summary>
    /// Every ';' becomes '|' so the definition lookup and the GUID lookup parse the same text; for
    /// example, "Id=7;ManagedProjectGUID=abc" becomes "Id=7|ManagedProjectGUID=abc".
    /// </summary>
    private static void CleanupParameters(ref string argParameters) {
        argParameters = argParameters.Replace(';', '|');
    }

    private void CloseOpenManagedProjectDialog() {
        // With a zero parent handle, the search covers top-level windows and returns the first one
        // whose class name matches.
        IntPtr wndHandle = DllImports.FindWindowEx(IntPtr.Zero, IntPtr.Zero, "TManagedProjectOpenDialogForm", null);
        if(wndHandle == IntPtr.Zero) {
            Logger.Debug("Failed to find Managed Project Open Dialog Form");
            return;
        }
        DllImports.SendMessage(wndHandle, WM_SYSCOMMAND, SC_CLOSE, 0);
    }
}
