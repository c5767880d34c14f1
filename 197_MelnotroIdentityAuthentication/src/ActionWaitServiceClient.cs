/*
 * Posts a request id as JSON to the action-wait endpoint and returns the key/value data the
 * service sends back. The authorization flow reads that data to learn how the browser sign-in
 * ended. The constructor builds its URL set from the configuration once. The HttpClient comes from
 * the caller and is shared, and this class never disposes it.
 */
using Melnotro.Identity.Authentication.Exceptions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Identity.Authentication
{
    public class ActionWaitServiceClient : IActionWaitServiceClient
    {
        private readonly HttpClient httpClient;
        private readonly IAuthenticationUrlCollection authUrls;

        public ActionWaitServiceClient(
            IAuthenticationClientConfiguration configuration,
            HttpClient httpClient)
        {
            this.httpClient = httpClient;
            authUrls = new AuthenticationUrlCollection(configuration);
        }

        public async Task<Dictionary<string, string>> Await(
            string requestId,
            CancellationToken cancellationToken)
        {
            var data = new
            {
                request_id = requestId
            };

            using (var content = new StringContent(
                JsonConvert.SerializeObject(data),
                Encoding.UTF8,
                "application/json"
            ))
            {
                // ActionWaitUrl throws ArgumentNullException here, at call time rather than at
                // construction, when no action-wait URL is configured.
                using (var response = await httpClient.PostAsync(authUrls.ActionWaitUrl, content, cancellationToken).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new AuthException("ActionWait Service response error: " + response.ReasonPhrase);
                    }

                    string responseJson = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // A success status with a blank body counts as an error rather than returning
                    // null data.
                    if (string.IsNullOrWhiteSpace(responseJson))
                    {
                        throw new AuthException("ActionWait Service response error: empty message");
                    }

                    var actionWaitResponse = JsonConvert.DeserializeObject<ActionWaitResponse>(responseJson);
                    // Returns null when the body deserializes to null or has no data field;
                    // ActionResult is parsed but not returned.
                    return actionWaitResponse?.Data;
                }
            }
        }

        private class ActionWaitResponse
        {
            public string ActionResult { get; set; } = String.Empty;
            public Dictionary<string, string>? Data { get; set; }
        }
    }
}
