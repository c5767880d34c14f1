/*
 * Reloads part request definitions from the workflow server and returns them as id;name pairs
 * joined by |, or an empty string when no vault is connected.
 */
using System.Linq;

namespace Workflow.Command.PartRequest
{
	public class GetPartRequestsCommand
	{
		public GetPartRequestsCommand(WorkflowServerLiaison workflowServer)
		{
			this.workflowServer = workflowServer;
		}

		public string Execute()
		{
			if (workflowServer.Vault == null)
			{
				return string.Empty;
			}

			workflowServer.PopulatePartRequests();

			var datasheetParts = workflowServer.PartRequests.Select(pd => pd.Id + @";" + Cleanup(pd.Name));

			return string.Join(@"|", datasheetParts);
		}

		private string Cleanup(string s)
		{
			// Replaces both delimiters in names, so A;B|C becomes A_B_C and cannot break the
			// format.
			return s.Replace(';', '_').Replace('|', '_');
		}

		private readonly WorkflowServerLiaison workflowServer;
	}
}
