/*
 * Opens a managed project from the vault into a working-copy directory and marks the popup field's
 * result attribute 'true'. Unless told not to, it then broadcasts a notification to the client.
 * Execute parses the parameters and handles the broadcast, while ExecuteImpl does the open and
 * writes the result.
 */
using Melnotro.DXP.Shell.API;
using DXP;
using System;
using Workflow.ViewModels;
using Workflow.Util;
using Workflow.Util.Params;

namespace Workflow.Command
{
    /// <summary>
    /// Opens a managed project
    /// </summary>
    public class OpenProjectCommand : AbstractPopupCommand
    {

        public OpenProjectCommand(BrowserPopupViewModel browserPopupViewModel, WorkflowServerLiaison workflowServer) : base(browserPopupViewModel, workflowServer)
        {
        }

        public override void Execute(IServerDocumentView argView, string argParameters)
        {
            ParametersHelper parameters = new ParametersHelper(argParameters);
            string fieldId = parameters.GetRequiredStringParameter("FieldId");
            string vaultGuid = parameters.GetRequiredStringParameter("VaultGUID");
            string projectGuid = parameters.GetRequiredStringParameter("ProjectGUID");

            string workingCopyDir = "";
            // WorkingCopyDir is read through the ref lookup and not the helper, then URL-decoded,
            // e.g. 'C%3A%5CWork' becomes 'C:\Work'.
            Utils.GetParamterValue(argParameters, "WorkingCopyDir", ref workingCopyDir);
            workingCopyDir = System.Web.HttpUtility.UrlDecode(workingCopyDir);
            ExecuteImpl(fieldId, vaultGuid, projectGuid, workingCopyDir);
            var notRefreshVaultExplorer = parameters.GetOptionalStringParameter("NotRefreshVaultExplorer", "");
            // Only a case-insensitive 'true' suppresses the broadcast, e.g. 'TRUE' suppresses it,
            // while 'yes' or a missing value does not.
            if (string.IsNullOrEmpty(notRefreshVaultExplorer) || notRefreshVaultExplorer.ToLower() != "true")
            {
                EDMNotification notification = new EDMNotification(3);
                GlobalVars.Client?.BroadcastNotification(notification);
            }
        }

        private void ExecuteImpl(string fieldId, string vaultGUID, string projectGUID, string workingCopyDir)
        {
            // Each pair of backslashes collapses to one, e.g. C:\\Projects\\A becomes
            // C:\Projects\A.
            workingCopyDir = workingCopyDir.Replace("\\\\", "\\");


            CommandHelper.OpenProject(vaultGUID, projectGUID, workingCopyDir);
            string commandResultElementId = fieldId + "-command-result";
            BrowserPopupViewModel.SetElementAttributeValue(commandResultElementId, "data-command-result", "true");
        }

    }
}
