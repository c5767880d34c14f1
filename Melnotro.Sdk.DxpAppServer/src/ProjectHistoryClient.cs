using System;
using System.Net.Http;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO.Tags;
using Newtonsoft.Json;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// Client of the server's project history service (REST, JSON): tags put on a version of a
    /// project. A call the service refuses throws a FaultException with the service's message.
    /// </summary>
    public class ProjectHistoryClient
    {
        private static readonly HttpClient Http = new HttpClient();

        private ProjectHistoryClient(string serviceUrl)
        {
            ServiceUrl = serviceUrl;
        }

        public string ServiceUrl { get; }

        public static ProjectHistoryClient CreateClient(string serviceUrl) => new ProjectHistoryClient(serviceUrl);

        public async Task AddTag(string sessionId, string projectGuid, AddVcsTagItem tag)
        {
            var url = $"{ServiceUrl.TrimEnd('/')}/projects/{Uri.EscapeDataString(projectGuid ?? string.Empty)}/tags";
            var message = new HttpRequestMessage(HttpMethod.Post, url)
            {
                Content = new StringContent(JsonConvert.SerializeObject(tag), Encoding.UTF8, "application/json")
            };
            message.Headers.TryAddWithoutValidation("Authorization", "AFSSessionID " + sessionId);
            using (var response = await Http.SendAsync(message).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    throw new FaultException(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                }
            }
        }
    }
}
