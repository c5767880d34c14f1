/*
 * Opens the packager through CommandHelper for a managed project and later routes its outcome back
 * to the browser field that asked for it. Execute stores the field id and project GUID, calls the
 * packager, and hides the popup only when the packager reports success. That success sets a flag
 * that both callbacks check. OnDataGenerated and OnGenerationFailed ignore events that arrive
 * before a successful Execute or that belong to another project; otherwise they bring the popup
 * back.
 */
using DXP;
using Workflow.Log;
using Workflow.Model;
using Workflow.Util;
using Workflow.Util.Params;
using Workflow.ViewModels;

namespace Workflow.Command;

public class ShowProjectReviewPackagerCommand : AbstractPopupCommand {

    private bool correctlyInitialized = false;
    private string fieldId = string.Empty;
    private string managedProjectGuid = string.Empty;

    public ShowProjectReviewPackagerCommand(BrowserPopupViewModel browserPopupViewModel, WorkflowServerLiaison workflowServer) : base(browserPopupViewModel, workflowServer) {
    }

    public override void Execute(IServerDocumentView argView, string argParameters) {
        // The flag is cleared first so that a failed run stops callbacks meant for an earlier
        // successful one.
        correctlyInitialized = false;
        var p = new ParametersHelper(argParameters);
        fieldId = p.GetRequiredStringParameter("FieldId");
        managedProjectGuid = p.GetRequiredStringParameter("ManagedProjectGUID");
        Logger.Debug("Calling ShowProjectReviewPackager with '{0}'", argParameters);
        // The parameter string is passed by reference and comes back replaced by the response,
        // which is then read for Result and ErrMsg.
        CommandHelper.ShowProjectReviewPackager(ref argParameters);
        Logger.Debug("Received response from ShowProjectReviewPackager '{0}'", argParameters);
        string result = string.Empty;
        if (!Utils.GetParamterValue(argParameters, "Result", ref result)) {
            Logger.Warn("Received response from ShowProjectReviewPackager '{0}' without {1} parameter", argParameters, "Result");
            Utils.ShowError(string.Format("Response from ShowProjectReviewPackager is missing {0} parameter", "Result"), "");
            return;
        }
        // Only the exact text "True" counts as success. An ErrMsg of "Cancelled" marks a user
        // cancel and is not shown as an error.
        if (!"True".Equals(result)) {
            var errorMessage = string.Empty;
            Utils.GetParamterValue(argParameters, "ErrMsg", ref errorMessage);
            if (errorMessage != "Cancelled") {
                Logger.Warn("ShowProjectReviewPackager called with '{0}' failed to open project. Message: {1}", argParameters, errorMessage);
                Utils.ShowError(string.Format("ShowProjectReviewPackager failed to open project. Message: {0}", errorMessage), "");
            }
            return;
        }
        BrowserPopupViewModel.Hide();
        correctlyInitialized = true;
    }

    public void OnDataGenerated(string itemRevisionGuid, string projectGuid) {
        if (!correctlyInitialized) {
            Logger.Debug("Received DataGenerated for {0} of project {1} but command wasn't correctly initialized", itemRevisionGuid, projectGuid);
            return;
        }
        if (managedProjectGuid != projectGuid) {
            Logger.Info("Received DataGenerated for {0} of project {1} but command was initialized for project {2}", itemRevisionGuid, projectGuid, managedProjectGuid);
            return;
        }
        var id = fieldId + "-command-result";
        // The generated item revision GUID becomes the field's result, and the popup that Execute
        // hid is shown again.
        BrowserPopupViewModel.SetElementAttributeValue(id, "data-command-result", itemRevisionGuid);
        BrowserPopupViewModel.EnsureIsVisible();
    }

    public void OnGenerationFailed(string projectGuid, string errorMessage) {
        if (!correctlyInitialized) {
            return;
        }
        if (managedProjectGuid != projectGuid) {
            Logger.Warn("Received GenerationFailed for project {0} but command was initialized for project {1}", projectGuid, managedProjectGuid);
            return;
        }
        // A failure only brings the popup back; no result value is written for the field.
        BrowserPopupViewModel.EnsureIsVisible();
    }
}
