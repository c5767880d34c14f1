/*
 * Answers project permission questions for a session. It sets the caller's session ID on one
 * client, created once from the service URL, and then asks the service whether that session holds
 * the requested rights on the project GUID.
 */
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Sdk.DxpAppServer;

namespace Melnotro.Comments.DataProvider.API.Projects
{
	public class ProjectsRepository : IProjectsRepository
	{
		private readonly ProjectsClientSM client;

		public ProjectsRepository(string serviceUrl)
		{
			client = new ProjectsClientSM(serviceUrl);
		}

		public bool GetHasReadAccessOnProject(string sessionId, EntityID entityId)
		{
			return GetHasPermissionOnProject(sessionId, entityId.Value, 1);
		}

		private bool GetHasPermissionOnProject(string sessionId, string projectGuid, int accessRights)
		{
			client.SessionID = sessionId;

			return client.HasPermissionOnProject(accessRights, projectGuid);
		}
	}
}
