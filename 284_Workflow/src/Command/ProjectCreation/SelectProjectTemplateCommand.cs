/*
 * Opens the released-items browser so the user can pick a project template from the connected
 * vault, then writes the chosen object id to the browser page. InitialFolderId is optional and
 * only sets where browsing starts. With no release manager or no vault nothing happens, and a
 * cancelled browse leaves the page unchanged.
 */
namespace Workflow.Command.ProjectCreation
{
    using DXP;
    using Workflow.Util.Params;
    using Workflow.ViewModels;

    public class SelectProjectTemplateCommand : AbstractPopupCommand
    {
        public SelectProjectTemplateCommand(BrowserPopupViewModel browserPopupViewModel, WorkflowServerLiaison workflowServer)
            : base(browserPopupViewModel, workflowServer)
        {
        }

        public override void Execute(IServerDocumentView argView, string argParameters)
        {
            var parametersHelper = new ParametersHelper(argParameters);
            string fieldId = parametersHelper.GetRequiredStringParameter("FieldId");
            string initialFolderId = string.Empty;
            DXP.Utils.GetParamterValue(argParameters, "InitialFolderId", ref initialFolderId);

            var releaseManager = GlobalVars.EDesignData.GetState_ReleaseManager();
            if (releaseManager == null || WorkflowServer.Vault == null)
            {
                return;
            }

            var vaultId = WorkflowServer.Vault.GetVaultGUID();
            string strFolderId = string.Empty;
            string strObjectId = string.Empty;
            TBrowseItemsOptionSet browseOptions = new TBrowseItemsOptionSet();
            // Only strObjectId is used from the selection; vaultId and strFolderId are passed by
            // reference but not read afterwards.
            if (releaseManager.BrowseReleasedItems(ref vaultId, ref strFolderId, ref strObjectId, "Select Project Template", browseOptions, "FC1A77C8-015E-41BE-8C61-DDB93FE93299", "F1BC5252-E4AD-481A-81D8-18F3169E9C4A", initialFolderId))
            {
                // Example: FieldId "tmpl" targets the element "tmpl-command-result".
                var resultFieldId = $"{fieldId}-command-result";
                BrowserPopupViewModel.SetElementAttributeValue(resultFieldId, "data-command-result", strObjectId);
            }
        }
    }
}
