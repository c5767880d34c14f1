using System;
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
                Content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json")
            };
            message.Headers.TryAddWithoutValidation("Authorization", "AFSSessionID " + SessionId);
            using (var response = await Http.SendAsync(message, cancellationToken).ConfigureAwait(false))
            {
                var body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                {
                    throw new HttpRequestException($"Search failed ({(int)response.StatusCode}): {body}");
                }

                return JsonConvert.DeserializeObject<SearchResponse>(body);
            }
        }
    }
}
