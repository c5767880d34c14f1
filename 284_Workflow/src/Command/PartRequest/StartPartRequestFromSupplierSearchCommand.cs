/*
 * Supplies the part request's search result from a part the user picks in the part search manager,
 * converted by PartSearchConverter; the parameters string is ignored.
 */
using Melnotro.Controls.Wpf;

using EDP;

using SCH;

using Workflow.Model;
using Workflow.ViewModels;

using PartSearchConverter = Workflow.Model.PartSearchConverter;

namespace Workflow.Command.PartRequest
{
	public class StartPartRequestFromSupplierSearchCommand : AbstractPartRequestCommand
	{
		public StartPartRequestFromSupplierSearchCommand(BrowserPopupViewModel browserPopupViewModel,
														 WorkflowServerLiaison workflowServer) :
			base(browserPopupViewModel, workflowServer)
		{
		}

		internal override SupplierSearchResult CreateSupplierSearchResult(string argParameters)
		{
			var selectedPart = EDP.Utils.GetPartSearchManager()?.SelectPart();

			// A missing manager and an empty selection both give null, which is handed back to the
			// base command.
			if (selectedPart == null)
			{
				return null;
			}

			var converter = new PartSearchConverter();
			return converter.Convert(selectedPart);
		}
	}
}
