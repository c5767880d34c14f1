using Melnotro.Sdk.DxpAppServer;
using Rt_EDMS;

namespace Melnotro.ProjectDialogs.Plugin
{
	internal partial class ShareProjectDialog
	{
		/// <summary>The name of the vault's managed project, asked of its projects service in the vault's session (the GUID when it has none).</summary>
		private string GetProjectName(IEDMS_Vault vault, string projectGUID)
		{
			var client = new ProjectsClient(vault.GetServiceURL("PROJECTS")) { SessionID = vault.GetSessionHandle() };
			var name = client.GetProjectByGuid(projectGUID)?.Name;
			return string.IsNullOrEmpty(name) ? projectGUID : name;
		}
	}
}
