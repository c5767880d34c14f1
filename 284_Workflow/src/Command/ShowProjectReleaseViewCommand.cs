/*
 * Opens the project release view for a managed project and keeps, in instance fields, which
 * project and which optional release activity started it. The identity checks let a caller match
 * later events to this command by project GUID or by name. OnDataGenerated reports released items
 * to the workflow server only when an activity Id was given. This state lasts until the next
 * Execute, or until OnDataGenerated clears the activity flag.
 */
using System.Collections.Generic;
using Melnotro.DXP.Shell.API;
using DXP;
using EDP;
using Workflow.ViewModels;
using Workflow.Log;
using Workflow.Util;
using Workflow.Util.Params;


namespace Workflow.Command
{
    public class ShowProjectReleaseViewCommand : AbstractPopupCommand
    {
        /// <summary>
        /// Execute sets this when a non-empty Id is supplied, and OnDataGenerated clears it, so
        /// each Execute allows at most one success report.
        /// </summary>
        private bool initializedByProjectReleaseActivity = false;
        private string fieldId = string.Empty;
        private string managedProjectGUID = string.Empty;
        private string managedProjectName = string.Empty;
        private string projectReleaseActivityId = string.Empty;

        public ShowProjectReleaseViewCommand(BrowserPopupViewModel browserPopupViewModel, WorkflowServerLiaison workflowServer) : base(browserPopupViewModel, workflowServer)
        {
        }

        public override void Execute(IServerDocumentView argView, string argParameters)
        {
            ParametersHelper parameters = new ParametersHelper(argParameters);
            fieldId = parameters.GetRequiredStringParameter("FieldId");
            managedProjectGUID = parameters.GetRequiredStringParameter("ManagedProjectGUID");
            managedProjectName = parameters.GetRequiredStringParameter("ManagedProjectName");
            // An empty or missing Id resets both activity fields, so an earlier activity is not
            // reported for a later plain invocation.
            if (parameters.GetOptionalStringParameter("Id", "") != string.Empty)
            {
                initializedByProjectReleaseActivity = true;
                projectReleaseActivityId = parameters.GetOptionalStringParameter("Id", "");
            }
            else
            {
                initializedByProjectReleaseActivity = false;
                projectReleaseActivityId = string.Empty;
            }
            Logger.Debug("Calling ShowProjectReleaseView with '{0}'", argParameters);
            // The parameter string is passed by ref, and the next log line records whatever the
            // call leaves in it.
            CommandHelper.ShowProjectReleaseView(ref argParameters);
            Logger.Debug("Received response from ShowProjectReleaseView '{0}'", argParameters);
        }

        public bool IsItCorrectCommandForGivenProjectByGUID(string projectGUID)
        {
            
            if (managedProjectGUID == projectGUID)
            {
                return true;
            }
            return false;
        }

        public bool IsItCorrectCommandForGivenProjectByName(string projectName)
        {
            if (managedProjectName == projectName)
            {
                return true;
            }
            return false;
        }
        public void OnDataGenerated(List<string> releasedItems)
        {
            if (initializedByProjectReleaseActivity)
            {
                WorkflowServer.OnProjectReleaseSuccess(managedProjectGUID, projectReleaseActivityId, releasedItems, BrowserPopupViewModel);
            }
            initializedByProjectReleaseActivity = false;
        }

    }
}
