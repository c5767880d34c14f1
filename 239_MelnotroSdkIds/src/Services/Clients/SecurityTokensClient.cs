/*
 * Requests event-channel security keys with a GET that asks for JSON and carries the caller's
 * session id in the AFSSessionID header. A non-success status throws HttpRequestException, whose
 * message holds the URL, the numeric code and the reason. A successful body is deserialized with
 * Newtonsoft into EventSecurityKeysResponse.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Sdk.Ids.Contracts.Models.Dto.ApiResponses;
using Melnotro.Sdk.Ids.Jwt;
using Newtonsoft.Json;

namespace Melnotro.Sdk.Ids.Services.Clients
{
    public class SecurityTokensClient : ISecurityTokensClient
    {
        public async Task<EventSecurityKeysResponse> GetSecurityTokenAsync(
            Uri baseUri,
            string sessionId,
            CancellationToken cancellation = default(CancellationToken))
        {
            using (var request = CreateHttpRequestMessage(baseUri))
            {
                request.Headers.Add("AFSSessionID", sessionId);
                using (var response = await SharedHttpClient.Instance.SendAsync(request, cancellation).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        // For example, a 401 response produces "...does not indicate success: 401
                        // (Unauthorized)".
                        throw new HttpRequestException(
                            $"Request to '{request.RequestUri}' failed. " +
                            $"Response status code does not indicate success: {(int)response.StatusCode} ({response.ReasonPhrase})");
                    }

                    var json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    return JsonConvert.DeserializeObject<EventSecurityKeysResponse>(json);
                }
            }
        }

        private static HttpRequestMessage CreateHttpRequestMessage(Uri baseUri)
        {
            // Relative resolution replaces the base's last segment unless it ends in '/': base
            // "/ids" gives "/api/eventchannels/securitytokens".
            var requestUri = new Uri(baseUri, "api/eventchannels/securitytokens");
            var request = new HttpRequestMessage(HttpMethod.Get, requestUri);

            // Disposes the request if header setup throws; on success, ownership passes to the
            // caller's using block.
            try
            {
                request.Headers.Accept.Clear();
                request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                return request;
            }
            catch
            {
                request.Dispose();
                throw;
            }
        }
    }
}
