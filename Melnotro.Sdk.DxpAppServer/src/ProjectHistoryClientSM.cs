using System;
using System.Net.Http;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO;
using Newtonsoft.Json;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// Client of the project history service (REST, JSON) in the session set on it (SessionId): the
    /// export of a project's events. A call the service refuses throws a FaultException with its message.
    /// </summary>
    public class ProjectHistoryClientSM
    {
        private static readonly HttpClient Http = new HttpClient();
        private readonly string serviceUrl;
        private readonly string version;

        public ProjectHistoryClientSM(string serviceUrl, string version)
        {
            this.serviceUrl = serviceUrl;
            this.version = version;
        }

        public string SessionId { get; set; }

        /// <summary>A project's history (its events), in the session named.</summary>
        public Task<ProjectHistory> GetProjectHistory(string sessionId, string projectGuid)
            => JsonRestCall.SendAsync<ProjectHistory>(HttpMethod.Get,
                $"{serviceUrl.TrimEnd('/')}/v{version}/projects/{JsonRestCall.Escape(projectGuid)}/history", sessionId, null);

        public async Task<ProjectHistoryExport> ExportProjectHistory(string projectGuid, ProjectHistoryFilter filter)
        {
            var url = $"{serviceUrl.TrimEnd('/')}/v{version}/projects/{Uri.EscapeDataString(projectGuid ?? string.Empty)}/history/export";
            var message = new HttpRequestMessage(HttpMethod.Post, url)
            {
                Content = new StringContent(JsonConvert.SerializeObject(filter), Encoding.UTF8, "application/json")
            };
            message.Headers.TryAddWithoutValidation("Authorization", "AFSSessionID " + SessionId);
            using (var response = await Http.SendAsync(message).ConfigureAwait(false))
            {
                var body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                    throw new FaultException(body);
                return JsonConvert.DeserializeObject<ProjectHistoryExport>(body);
            }
        }
    }
}
