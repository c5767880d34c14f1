using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.Messages;
using Newtonsoft.Json;

namespace Melnotro.Sdk.DxpAppServer.Search
{
    /// <summary>
    /// Client of the server's search service (REST): a search request is posted as JSON to
    /// &lt;service&gt;/v&lt;version&gt;/search in the session, and the response read back. A call the
    /// service refuses throws HttpRequestException.
    /// </summary>
    public class SearchRestClientSM
    {
        private static readonly HttpClient Http = new HttpClient();

        // The service's own wire form, whatever JSON defaults the process has set.
        private static readonly JsonSerializer Json = JsonSerializer.Create();

        public SearchRestClientSM(string serviceUrl, string apiVersion)
        {
            ServiceUrl = serviceUrl;
            ApiVersion = apiVersion;
        }

        public string ServiceUrl { get; }

        public string ApiVersion { get; }

        public string SessionId { get; set; }

        public async Task<SearchResponse> SearchAsync(SearchRequest request, CancellationToken cancellationToken = default)
        {
            var message = new HttpRequestMessage(HttpMethod.Post, $"{ServiceUrl.TrimEnd('/')}/v{ApiVersion}/search")
            {
                Content = new StringContent(Serialize(request), Encoding.UTF8, "application/json")
            };
            message.Headers.TryAddWithoutValidation("Authorization", "AFSSessionID " + SessionId);
            using (var response = await Http.SendAsync(message, cancellationToken).ConfigureAwait(false))
            {
                var body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                {
                    throw new HttpRequestException($"Search failed ({(int)response.StatusCode}): {body}");
                }

                using (var reader = new JsonTextReader(new StringReader(body)))
                    return Json.Deserialize<SearchResponse>(reader);
            }
        }

        private static string Serialize(SearchRequest request)
        {
            var writer = new StringWriter();
            Json.Serialize(writer, request);
            return writer.ToString();
        }
    }
}
