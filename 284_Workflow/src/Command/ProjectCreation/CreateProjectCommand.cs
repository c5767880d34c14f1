/*
 * Starts the server-side create-project task in the browser popup for a chosen process definition.
 * The user's default project location is passed into the task URL built by the server liaison.
 * Visibility is left entirely to ProcessDefinitionHelper. The definition list is the same
 * ProjectCreations collection that the clone and convert commands return.
 */
using System.Collections.Generic;
using System.Web;
using DXP;
using EDP;
using Workflow.Model;
using Workflow.Util;
using Workflow.Util.Params;
using Workflow.ViewModels;
using IProject = RT_Workspace.IProject;

namespace Workflow.Command.ProjectCreation;

public class CreateProjectCommand : AbstractPopupCommand, IProcessDefinitionProvider {
    private ProcessDefinitionHelper helper;

    public CreateProjectCommand(BrowserPopupViewModel browserPopupViewModel, WorkflowServerLiaison workflowServer) : base(browserPopupViewModel, workflowServer) {
        helper = new ProcessDefinitionHelper(WorkflowServer, this);
    }

    public override void Execute(IServerDocumentView argView, string argParameters) {
        var definition = helper.GetProcessDefinition(argParameters);
        if (definition == null) {
            return;
        }

        var defaultProjectLocation = UriHelper.PreparePathForUrl(DXPHelper.GetDefaultProjectLocation(true));
        var argParametersForExecuteShowTaskCommand = $"{nameof(definition.Id)}={definition.Id}";

        var executor = new ShowTaskPopupCommand(BrowserPopupViewModel);
        executor.Execute(argParametersForExecuteShowTaskCommand, definition.Name,
                         (id, sid) => WorkflowServer.StartCreateProjectAddress(sid, id, defaultProjectLocation).AbsoluteUri);
    }

    public GetStateResult GetState(IServerDocumentView document, IServerSecurity security, string argParameters) {
        return helper.GetState(argParameters, true, security);
    }

    /// <summary>
    /// When refresh is true, the server's ProjectCreations list is reloaded before it is returned;
    /// otherwise the list already held by WorkflowServer is returned as is.
    /// </summary>
    public IList<ProcessDefinitionDto> GetProcessDefinitions(bool refresh) {
        if (refresh) {
            WorkflowServer.PopulateProjectCreations();
        }

        return WorkflowServer.ProjectCreations;
    }
}
