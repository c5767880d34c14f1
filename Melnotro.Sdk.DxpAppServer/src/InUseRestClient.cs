using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Sdk.DxpAppServer.Contracts.InUseService;
using Newtonsoft.Json;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// Client of the server's in-use service (REST): the user's usage of projects is posted as JSON
    /// to &lt;service&gt;/v&lt;version&gt;/userstate and the states of projects asked for at
    /// &lt;service&gt;/v&lt;version&gt;/states, both answering the projects' states. A call the
    /// service refuses throws HttpRequestException.
    /// </summary>
    public class InUseRestClient
    {
        private static readonly HttpClient Http = new HttpClient();

        private static readonly JsonSerializer Json = JsonSerializer.Create();

        public InUseRestClient(string sessionId, string serviceUrl, string apiVersion)
        {
            SessionId = sessionId;
            ServiceUrl = serviceUrl;
            ApiVersion = apiVersion;
        }

        public string SessionId { get; }

        public string ServiceUrl { get; }

        public string ApiVersion { get; }

        public Task<StatesResponse> SetUserStateAsync(SetUserStateRequest request, CancellationToken cancellationToken = default) =>
            PostAsync("userstate", request, cancellationToken);

        public Task<StatesResponse> GetStatesAsync(StatesRequest request, CancellationToken cancellationToken = default) =>
            PostAsync("states", request, cancellationToken);

        private async Task<StatesResponse> PostAsync(string path, object request, CancellationToken cancellationToken)
        {
            var writer = new StringWriter();
            Json.Serialize(writer, request);
            var message = new HttpRequestMessage(HttpMethod.Post, $"{ServiceUrl.TrimEnd('/')}/v{ApiVersion}/{path}")
            {
                Content = new StringContent(writer.ToString(), Encoding.UTF8, "application/json")
            };
            AddSession(message);
            using (var response = await Http.SendAsync(message, cancellationToken).ConfigureAwait(false))
            {
                var body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                {
                    throw new HttpRequestException($"In-use service call {path} failed ({(int)response.StatusCode}): {body}");
                }

                using (var reader = new JsonTextReader(new StringReader(body)))
                    return Json.Deserialize<StatesResponse>(reader);
            }
        }

        /// <summary>
        /// The session the calls are made in, as the request's authorization.
        /// </summary>
        protected virtual void AddSession(HttpRequestMessage message)
        {
            message.Headers.TryAddWithoutValidation("Authorization", "AFSSessionID " + SessionId);
        }
    }
}
