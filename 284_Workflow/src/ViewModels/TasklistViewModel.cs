/*
 * Reacts to navigation in the main task list browser. Designer pages under the workflow server
 * show the browser, the server's login page shows a re-login message, and a missing server
 * connection shows a not-connected message. Other locations leave the display unchanged. Assigning
 * BrowserViewModel is what subscribes to location changes.
 */
using System;
using System.Text.RegularExpressions;
using Melnotro.Controls.Wpf;
using Workflow.Log;
using Workflow.Util;
using Properties = Workflow.Properties.Resources;

namespace Workflow.ViewModels
{
    public class TasklistViewModel
    {
        private BrowserWithMessageControlViewModel browserViewModel;

        public BrowserWithMessageControlViewModel BrowserViewModel
        {
            get => browserViewModel;
            set
            {
                browserViewModel = value;
                browserViewModel.EventHandler?.SetOnLocationChange(new HTMLViewLocationChangeEvent(LocationChange));
            }
        }

        public WorkflowServerLiaison WorkflowServer { get; set; }

        private void LocationChange(string url)
        {
            Logger.Debug("Main window LocationChange {0}", url);

            Uri uri = new(url);

            string absoluteUri = uri.AbsolutePath;

            // Trimming the trailing slash keeps the patterns below from producing a double slash;
            // for example, /wf/ becomes /wf.
            string? workflowServerUri = WorkflowServer.WorkflowAddress?.AbsolutePath.TrimEnd('/');

            if (workflowServerUri == null)
            {
                BrowserViewModel.MessageText = Properties.Resources.Text_NotConnectedToVault;
                BrowserViewModel.BrowserVisible(false);
                return;
            }

            // For server path "/wf" this matches "/wf/melnotroDesigner" and
            // "/wf/a/b/melnotroDesigner". Only the start is anchored, so anything may follow.
            Regex regex = new($"^{Regex.Escape(workflowServerUri)}/(.+/)?melnotroDesigner");

            // The server path is escaped, so characters such as . match literally. The login check
            // is reached only when the designer pattern did not match.
            if (regex.IsMatch(absoluteUri))
            {
                BrowserViewModel.BrowserVisible(true);
            }
            else if (absoluteUri.StartsWith($"{workflowServerUri}/login"))
            {
                BrowserViewModel.MessageText = Properties.Resources.Text_PleaseReLogin;
                BrowserViewModel.BrowserVisible(false);
            }
        }
    }
}
