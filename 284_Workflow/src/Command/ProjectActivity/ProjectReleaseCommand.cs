/*
 * Starts a project release process for the focused managed project inside a project release view.
 * Definitions come from ProcessDefinitionHelper via GetProcessDefinitions, which keeps only
 * project activities whose StartType is START_PROJECT_RELEASE. Execute downloads the releaser
 * process data and packs project and action details into a pipe-separated parameter string. It
 * runs that string on the ShowProjectReleaseViewCommand that matches the project, creating one
 * when none matches.
 */
namespace Workflow.Command.ProjectActivity
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using DXP;
    using EDP;
    using Workflow.Log;
    using Workflow.Model;
    using Workflow.Util;
    using Workflow.ViewModels;
    using static Workflow.Util.DXPHelper;

    public class ProjectReleaseCommand : AbstractPopupCommand, IProcessDefinitionProvider
    {
        /// <summary>
        /// Kept by reference from the constructor, so views added in Execute are also seen by
        /// whoever supplied the list.
        /// </summary>
        private readonly IList<ShowProjectReleaseViewCommand> showProjectReleaseViewCmds;
        private IList<ProcessDefinitionDto> processDefinitions;
        private ProcessDefinitionHelper helper;

        public ProjectReleaseCommand(BrowserPopupViewModel browserPopupViewModel, WorkflowServerLiaison workflowServer, IList<ShowProjectReleaseViewCommand> showProjectReleaseViewCmds)
            : base(browserPopupViewModel, workflowServer)
        {
            this.showProjectReleaseViewCmds = showProjectReleaseViewCmds;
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

            ReleaserProcessDto processData = WorkflowServer.DownloadReleaserProcesData(processDefinition.Id);

            // Example: GUID G, file Board.PrjPcb and definition 42 give
            // "ManagedProjectGUID=G|ManagedProjectName=Board|FieldId=Data|Id=42".
            var projectInfo = $"{"ManagedProjectGUID"}={proj.DM_ManagedProjectGUID()}|{"ManagedProjectName"}={Path.GetFileNameWithoutExtension(proj.DM_ProjectFileName())}|{"FieldId"}=Data|{"Id"}={processDefinition.Id}";
            if(processData.StartProjectReleaseInfo != null)
            {
                // Appends the start action details, writing ActionOption true as 1 and false as 0,
                // e.g. "|ActionName=Review|ActionDesc=Check|ActionOption=1".
                var projectReleaseCommandInfo = $"|{"ActionName"}={processData.StartProjectReleaseInfo.ActionName}|{"ActionDesc"}={processData.StartProjectReleaseInfo.ActionDescription}|{"ActionOption"}={(processData.StartProjectReleaseInfo.ActionOption ? "1" : "0")}";
                projectInfo += projectReleaseCommandInfo;
            }

            bool added = false;
            // Only the first view that matches the project GUID runs the command, so the project
            // reuses that view instead of opening another.
            foreach (var Cmd in showProjectReleaseViewCmds)
            {
                if (Cmd.IsItCorrectCommandForGivenProjectByGUID(proj.DM_ManagedProjectGUID()))
                {
                    added = true;
                    Cmd.Execute(argView, projectInfo);
                    break;
                }
            }

            if(!added)
            {
                // The new view is appended, so Last() returns it, and it stays in the list for
                // later calls.
                showProjectReleaseViewCmds.Add(new ShowProjectReleaseViewCommand(BrowserPopupViewModel, WorkflowServer));
                showProjectReleaseViewCmds.Last().Execute(argView, projectInfo);
            }
        }

        public GetStateResult GetState(IServerDocumentView document, IServerSecurity security, string argParameters)
        {
            // Hidden unless a vault session exists and the focused project has a managed GUID.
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

        public IList<ProcessDefinitionDto> GetProcessDefinitions(bool refresh)
        {

            if (refresh)
            {
                WorkflowServer.PopulateProjectActivities();
            }

            if (refresh || processDefinitions == null)
            {
                processDefinitions = WorkflowServer.ProjectActivities.Where(pd => "START_PROJECT_RELEASE".Equals(pd.StartType)).ToList();
            }
            return processDefinitions;
        }
    }
}
#pragma warning restore CA1416
