/*
 * Navigates the main browser to the task list address for the current vault session, but only when
 * the server liaison has no AngularTasklist value. An optional Message parameter is shown in a
 * message box before navigating. Without a session handle, nothing is shown and no navigation
 * happens.
 */
using System.Windows;
using Melnotro.DXP.Shell.API;
using DXP;
using Workflow.Log;
using Workflow.Util.Params;
using Workflow.ViewModels;

namespace Workflow.Command
{
    public class RefreshTasklistCommand : AbstractPopupCommand
    {
        private readonly WorkflowServerLiaison workflowServer;
        private readonly IBrowserWithMessage mainBrowser;

        public RefreshTasklistCommand(BrowserPopupViewModel browserPopupViewModel, WorkflowServerLiaison workflowServer, IBrowserWithMessage mainBrowser)
            : base(browserPopupViewModel, workflowServer)
        {
            this.workflowServer = workflowServer;
            this.mainBrowser = mainBrowser;
        }

        public override void Execute(IServerDocumentView argView, string argParameters)
        {
            // A non-empty AngularTasklist makes the command do nothing.
            if (string.IsNullOrEmpty(workflowServer.AngularTasklist))
            {
                RefreshTasklist(argParameters);
            }
        }

        private void RefreshTasklist(string argParameters)
        {
            ParametersHelper parameters = new ParametersHelper(argParameters);
            string message = parameters.GetOptionalStringParameter("Message", "");

            IEDMS_Vault vault = WorkflowServer.Vault;
            // A null vault and an empty handle are treated alike: both end the refresh before any
            // message is shown.
            string sessionHandle = vault?.GetSessionHandle();

            if (string.IsNullOrEmpty(sessionHandle))
            {
                Logger.Debug("Cannot go to tasklist because user is not connected to Vault");
                return;
            }

            if (!string.IsNullOrEmpty(message))
            {
                MessageBox.Show(message);
            }

            mainBrowser.NavigateTo(WorkflowServer.TasklistAddress(sessionHandle).AbsoluteUri);
        }
    }
}
