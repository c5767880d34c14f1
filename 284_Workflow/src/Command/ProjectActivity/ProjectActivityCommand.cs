/*
 * Offers workflow processes that run against the focused managed project, except project releases.
 * GetProcessDefinitions caches the server's project activities, minus those whose StartType is
 * START_PROJECT_RELEASE. ProcessDefinitionHelper uses this class as its provider, both to pick a
 * definition in Execute and to compute menu state in GetState. Both Execute and GetState need a
 * focused project with a managed project GUID. Execute then opens the task popup with a start
 * address bound to that GUID.
 */
#pragma warning disable CA1416
namespace Workflow.Command.ProjectActivity
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DXP;
    using EDP;
    using Newtonsoft.Json;
    using Workflow.Log;
    using Workflow.Model;
    using Workflow.Util;
    using Workflow.ViewModels;
    using static Workflow.Util.DXPHelper;

    public class ProjectActivityCommand : AbstractPopupCommand, IProcessDefinitionProvider
    {
        private IList<ProcessDefinitionDto> processDefinitions;

        private ProcessDefinitionHelper helper;

        public ProjectActivityCommand(BrowserPopupViewModel browserPopupViewModel, WorkflowServerLiaison workflowServer)
            : base(browserPopupViewModel, workflowServer)
        {
            helper = new ProcessDefinitionHelper(WorkflowServer, this);
        }

        public override void Execute(IServerDocumentView argView, string argParameters)
        {
            var processDefinition = helper.GetProcessDefinition(argParameters);

            if (processDefinition == null)
            {
                return;
            }

            var proj = GetFocusedProject();

            if (proj == null || string.IsNullOrEmpty(proj.DM_ManagedProjectGUID()))
            {
                return;
            }

            var projectInfo = $"{"Id"}={processDefinition.Id}";

            var showCommand = new ShowTaskPopupCommand(BrowserPopupViewModel);
            // The address builder captures proj, so the GUID is read from the project again when
            // the popup calls it with its id and session arguments.
            showCommand.Execute(projectInfo, processDefinition.Name, (id, sid) => WorkflowServer.StartProjectActivityAddress(sid, id, proj.DM_ManagedProjectGUID()).AbsoluteUri);
        }

        public GetStateResult GetState(IServerDocumentView document, IServerSecurity security, string argParameters)
        {
            // Starts hidden and stays hidden unless a vault session exists and the focused project
            // is managed.
            var result = GetStateResult.CreateHiddenStateResult();
            if (WorkflowServer.Vault == null)
            {
                return result;
            }

            var proj = GetFocusedProject();

            if (proj == null || string.IsNullOrEmpty(proj.DM_ManagedProjectGUID()))
            {
                return result;
            }

            return helper.GetState(argParameters, true, security);
        }

        /// <summary>
        /// With refresh true, reloads the server list and filters it again; with false, returns the
        /// cached list, filling it on first use.
        /// </summary>
        public IList<ProcessDefinitionDto> GetProcessDefinitions(bool refresh)
        {
            if (refresh)
            {
                WorkflowServer.PopulateProjectActivities();
            }

            if (refresh || processDefinitions == null)
            {
                processDefinitions = WorkflowServer.ProjectActivities.Where(pd => !"START_PROJECT_RELEASE".Equals(pd.StartType)).ToList();
            }
            return processDefinitions;
        }
    }
}
