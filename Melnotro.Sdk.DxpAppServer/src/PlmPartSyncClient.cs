/*
 * Talks to the PLM part sync service for one session: it reads part timestamps for a PLM instance,
 * removes chosen parts or all of them, and uploads parts. Every call goes through the private
 * SendAsync. Unlike the JsonRestCall clients, SendAsync creates and disposes an HttpClient for
 * each request, passes the caller's cancellation token, and reports a refused call as an
 * HttpRequestException that names the method, URL, status code and response text.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Sdk.DxpAppServer.Contracts.PlmPartSyncService;
using Newtonsoft.Json;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// Client of the server's PLM part sync service (JSON over HTTP, under
    /// &lt;endpoint&gt;/v&lt;version&gt;/instances/&lt;plmInstanceId&gt;/parts), in one session.
    /// </summary>
    public class PlmPartSyncClient
    {
        private readonly string sessionId;
        private readonly string endpoint;
        private readonly string version;

        public PlmPartSyncClient(string sessionId, string endpoint, string version)
        {
            this.sessionId = sessionId;
            // Trailing slashes are trimmed so "/v" is appended cleanly; a null endpoint throws
            // here.
            this.endpoint = endpoint.TrimEnd('/');
            this.version = version;
        }

        public Task<List<DTOPlmPartTimestamp>> GetTimestampsAsync(string plmInstanceId, CancellationToken cancellationToken) =>
            SendAsync<List<DTOPlmPartTimestamp>>(HttpMethod.Get, PartsUrl(plmInstanceId) + "/timestamps", null, cancellationToken);

        /// <summary>
        /// Posts the given timestamps to ".../parts/remove" and returns one result entry per part
        /// as the service reports them.
        /// </summary>
        public Task<List<DTOPlmPartResult>> RemovePartsAsync(string plmInstanceId, IEnumerable<DTOPlmPartTimestamp> parts, CancellationToken cancellationToken) =>
            SendAsync<List<DTOPlmPartResult>>(HttpMethod.Post, PartsUrl(plmInstanceId) + "/remove", parts, cancellationToken);

        public Task RemoveAllPartsAsync(string plmInstanceId, CancellationToken cancellationToken) =>
            SendAsync<object>(HttpMethod.Delete, PartsUrl(plmInstanceId), null, cancellationToken);

        public Task<List<DTOPlmPartResult>> UploadPartAsync(string plmInstanceId, IEnumerable<DTOPlmPart> parts, CancellationToken cancellationToken) =>
            SendAsync<List<DTOPlmPartResult>>(HttpMethod.Post, PartsUrl(plmInstanceId), parts, cancellationToken);

        /// <summary>
        /// Uri.EscapeDataString throws on a null id, unlike JsonRestCall.Escape. With endpoint
        /// "svc", version "1" and instance "a b" this gives "svc/v1/instances/a%20b/parts".
        /// </summary>
        private string PartsUrl(string plmInstanceId) =>
            $"{endpoint}/v{version}/instances/{System.Uri.EscapeDataString(plmInstanceId)}/parts";

        private async Task<T> SendAsync<T>(HttpMethod method, string url, object body, CancellationToken cancellationToken)
        {
            using (var httpClient = new HttpClient())
            using (var request = new HttpRequestMessage(method, url))
            {
                // Headers.Add parses the value as an Authorization header, so a session id it
                // can't parse throws FormatException before any request is sent.
                request.Headers.Add("Authorization", "AFSSessionID " + sessionId);
                if (body != null)
                    request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");

                // Only this call receives the cancellation token; the body read below takes none.
                using (var response = await httpClient.SendAsync(request, cancellationToken).ConfigureAwait(false))
                {
                    var text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                        throw new HttpRequestException($"{method} {url} failed ({(int)response.StatusCode}): {text}");
                    // An empty body, as from RemoveAllPartsAsync, yields default(T).
                    return string.IsNullOrEmpty(text) ? default(T) : JsonConvert.DeserializeObject<T>(text);
                }
            }
        }
    }
}
