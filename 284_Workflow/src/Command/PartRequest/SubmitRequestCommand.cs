/*
 * Starts a part request for a process chosen through ProcessDefinitionHelper, taking the search
 * result from the part search selection or an empty one, according to the Source parameter.
 * Execute resolves the process and stores Source in a field. It then calls the base Execute with
 * only ProcessId, so CreateSupplierSearchResult switches on the stored field rather than on its
 * argument.
 */
using System;
using System.Collections.Generic;

using DXP;

using EDP;

using Workflow.Model;
using Workflow.ViewModels;

namespace Workflow.Command.PartRequest
{
	public class SubmitRequestCommand : AbstractPartRequestCommand, IProcessDefinitionProvider
	{
		public SubmitRequestCommand(BrowserPopupViewModel browserPopupViewModel,
									WorkflowServerLiaison workflowServer) :
			base(browserPopupViewModel, workflowServer)
		{
			helper = new ProcessDefinitionHelper(WorkflowServer, this);
		}

		#region Implementation of Command

		public void Execute(IServerDocumentView argView, string argParameters)
		{
			var process = helper.GetProcessDefinition(argParameters);
			if (process == null)
			{
				return;
			}

			// source is reset first, so a missing parameter never leaves an earlier value behind;
			// the error stops the command before the base command runs.
			source = string.Empty;
			if (!DXP.Utils.GetParamterValue(argParameters, "Source", ref source))
			{
				DXP.Utils.ShowError(@"Please provide 'Source' parameter", "");
				return;
			}

			base.Execute(argView, $"ProcessId={process.Id}");
		}

		public GetStateResult GetState(IServerDocumentView document, IServerSecurity security, string argParameters)
		{
			return helper.GetState(argParameters, false, security);
		}

		#endregion

		#region Overrides of AbstractPartRequestCommand

		internal override SupplierSearchResult CreateSupplierSearchResult(string argParameters)
		{
			switch (source)
			{
				case "PartSearch":
					return CreateSupplierSearchResultFromPartSearch();

				case "VE":
					return CreateSupplierSearchResultFromVe();

				default:
					DXP.Utils.ShowError($@"Unsupported Source={source} parameter", "");
					return null;
			}
		}

		private SupplierSearchResult CreateSupplierSearchResultFromVe()
		{
			return new SupplierSearchResult();
		}

		private SupplierSearchResult CreateSupplierSearchResultFromPartSearch()
		{
			var collection = EDP.Utils.GetPartSearchManager()?.GetSelectedParts();

			if (collection == null || collection.GetCount() == 0)
			{
				return null;
			}

			var converter = new PartSearchConverter();
			// Only the first selected part is converted; any further selections are ignored.
			return converter.Convert(collection.GetManufacturerPart(0));
		}

		#endregion

		#region Implementation of IProcessDefinitionProvider

		/// <summary>
		/// The list is reloaded from the server only when refresh is requested; otherwise the
		/// current list is returned.
		/// </summary>
		public IList<ProcessDefinitionDto> GetProcessDefinitions(bool refresh)
		{
			if (refresh)
			{
				WorkflowServer.PopulatePartRequests();
			}

			return WorkflowServer.PartRequests;
		}

		#endregion

		#region fields

		private readonly ProcessDefinitionHelper helper;
		private string source = string.Empty;

		#endregion
	}
}
