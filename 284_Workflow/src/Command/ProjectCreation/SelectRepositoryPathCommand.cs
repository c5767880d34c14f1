/*
 * Lets the user pick a folder in a named design repository, starting from the given
 * ProjectVCSPath, and writes the chosen path to the browser page's result element. It returns
 * without output when the path is empty, the VCS actions or vault are missing, the repository name
 * is not found, or the selection is cancelled.
 */
namespace Workflow.Command.ProjectCreation
{
    using DXP;
    using Workflow.Util.Params;
    using Workflow.ViewModels;

    public class SelectRepositoryPathCommand : AbstractPopupCommand
    {
        public SelectRepositoryPathCommand(BrowserPopupViewModel browserPopupViewModel, WorkflowServerLiaison workflowServer)
            : base(browserPopupViewModel, workflowServer)
        {
        }

        public override void Execute(IServerDocumentView argView, string argParameters)
        {
            var parametersHelper = new ParametersHelper(argParameters);
            var fieldId = parametersHelper.GetRequiredStringParameter("FieldId");
            var projectVCSPath = parametersHelper.GetRequiredStringParameter("ProjectVCSPath");
            if (string.IsNullOrEmpty(projectVCSPath))
            {
                return;
            }

            var designVaultName = parametersHelper.GetRequiredStringParameter("DesignVault");

            var edesignData = GlobalVars.EDesignData.GetVcsBasedProjectActions();
            if (edesignData == null || WorkflowServer.Vault == null)
            {
                return;
            }

            var designVault = edesignData.FindDesignVaultByName(designVaultName);
            if (designVault == null)
            {
                return;
            }

            // When SelectRepositoryPath returns true, projectVCSPath has been replaced by
            // reference with the chosen path.
            if (edesignData.SelectRepositoryPath(designVault, ref projectVCSPath))
            {
                var resultFieldId = $"{fieldId}-command-result";
                BrowserPopupViewModel.SetElementAttributeValue(resultFieldId, "data-command-result", projectVCSPath);
            }
        }
    }
}
