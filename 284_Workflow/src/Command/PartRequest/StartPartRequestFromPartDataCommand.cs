/*
 * Supplies the part request's search result by deserializing the JSON in the required PartData
 * parameter into a SupplierSearchResult.
 */
using Newtonsoft.Json;

using Workflow.ViewModels;

namespace Workflow.Command.PartRequest
{
	public class StartPartRequestFromPartDataCommand : AbstractPartRequestCommand
	{
		public StartPartRequestFromPartDataCommand(BrowserPopupViewModel browserPopupViewModel,
												   WorkflowServerLiaison workflowServer) : base(browserPopupViewModel, workflowServer)
		{
		}

		internal override Model.SupplierSearchResult CreateSupplierSearchResult(string argParameters)
		{
			var helper = new Util.Params.ParametersHelper(argParameters);
			// The JSON literal null gives a null result, which is handed back to the base command.
			return JsonConvert.DeserializeObject<Model.SupplierSearchResult>(helper.GetRequiredStringParameter("PartData"));
		}
	}
}
