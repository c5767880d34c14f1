/*
 * Fetches an entity's project history from the history service through ProjectHistoryClientSM with
 * API version "1.0". The call runs inside ApiErrorGuard.Run with Unauthorized passed as an ignored
 * status, and the DTO is mapped to ProjectHistoryModel.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Comments.Utils;
using Melnotro.Comments.DataProvider.API.ProjectHistory.Adapters;

namespace Melnotro.Comments.DataProvider.API.ProjectHistory
{
    public class ProjectHistoryRepository : IProjectHistoryRepository
    {
        private readonly HttpStatusCode[] ignoredHttpErrors;
        private readonly ProjectHistoryClientSM client;

        public ProjectHistoryRepository(string serviceUrl)
        {
            ignoredHttpErrors = [HttpStatusCode.Unauthorized];
            client = new ProjectHistoryClientSM(serviceUrl, "1.0");
        }

        public async Task<ProjectHistoryModel> GetProjectHistory(string sessionId, EntityID entityId)
        {
            var response = await ApiErrorGuard.Run(() => client.GetProjectHistory(sessionId, entityId.Value), ignoredHttpErrors);
            // A null response from the guarded call gives null instead of a model.
            return response?.ToAdapterModel();
        }
    }
}
