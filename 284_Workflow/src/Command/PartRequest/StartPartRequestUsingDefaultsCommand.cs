/*
 * Starts a part request with an empty SupplierSearchResult and ignores the parameters.
 */
using Workflow.Model;
using Workflow.ViewModels;

namespace Workflow.Command.PartRequest
{
	public class StartPartRequestUsingDefaultsCommand : AbstractPartRequestCommand
	{
		public StartPartRequestUsingDefaultsCommand(BrowserPopupViewModel browserPopupViewModel,
													WorkflowServerLiaison workflowServer) :
			base(browserPopupViewModel, workflowServer)
		{
		}

		internal override SupplierSearchResult CreateSupplierSearchResult(string argParameters)
		{
			return new SupplierSearchResult();
		}
	}
}
