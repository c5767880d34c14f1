/*
 * Posts a supplier search result to the workflow server, then opens the task popup that starts a
 * part request. Subclasses supply only CreateSupplierSearchResult. Execute reads ProcessId and
 * stops quietly if that result is null. Otherwise it posts the result as JSON to the tasklist
 * address for the current vault session and gives the popup a builder for the start-part-request
 * address.
 */
namespace Workflow.Command.PartRequest
{
    using Workflow.Log;
    using Workflow.Model;
    using Workflow.Util;
    using Workflow.Util.Params;
    using Workflow.ViewModels;

    public abstract class AbstractPartRequestCommand : AbstractPopupCommand
    {
        public AbstractPartRequestCommand(BrowserPopupViewModel browserPopupViewModel, WorkflowServerLiaison workflowServer)
            : base(browserPopupViewModel, workflowServer)
        {
        }

        public override void Execute(IServerDocumentView argView, string argParameters)
        {
            Logger.Debug("Received PartRequest command: {0}", argParameters);

            var parametersHelper = new ParametersHelper(argParameters);
            var processId = parametersHelper.GetRequiredStringParameter("ProcessId");

            SupplierSearchResult supplierSearchResult = CreateSupplierSearchResult(argParameters);
            if (supplierSearchResult == null)
            {
                return;
            }

            // With no vault, sessionId is null and is still passed to TasklistAddress.
            var sessionId = WorkflowServer.Vault?.GetSessionHandle();
            var partRequestAddress = WorkflowServer.TasklistAddress(sessionId).AbsoluteUri;
            var requestData = JavaJsonConvert.SerializeObject(supplierSearchResult);
            WorkflowServer.JsonSender.PostJson(partRequestAddress, requestData);

            // Produces "Id=<processId>", e.g. "Id=17".
            var processInfo = $"{"Id"}={processId}";
            var showCommand = new ShowTaskPopupCommand(BrowserPopupViewModel);
            showCommand.Execute(processInfo, "Start Part Request", (id, sid) => WorkflowServer.StartPartRequestAddress(sid, id).AbsoluteUri);
        }

        internal abstract SupplierSearchResult CreateSupplierSearchResult(string argParameters);
    }
}
