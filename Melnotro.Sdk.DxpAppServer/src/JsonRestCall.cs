/*
 * Every request goes through one static HttpClient. Each message gets the session id as an
 * "AFSSessionID" Authorization header, an optional global session header and, when a body is
 * given, its JSON form. A non-success status turns the response text into the fault message. An
 * empty successful answer turns into default(T).
 */
using System;
using System.Net.Http;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// One call of a REST service (JSON) in a session: the body sent as JSON, the answer read as T.
    /// A call the service refuses throws a FaultException with its message.
    /// </summary>
    internal static class JsonRestCall
    {
        /// <summary>
        /// Shared for the process lifetime and never disposed; headers are set on each message, not
        /// on the client, so concurrent calls don't pick up each other's headers.
        /// </summary>
        private static readonly HttpClient Http = new HttpClient();

        public static async Task<T> SendAsync<T>(HttpMethod method, string url, string sessionId, object body, string globalSessionId = null)
        {
            using (var message = new HttpRequestMessage(method, url))
            {
                if (body != null)
                    message.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
                // TryAddWithoutValidation lets the custom "AFSSessionID" scheme through unparsed;
                // a null sessionId still sends "AFSSessionID " with nothing after it.
                message.Headers.TryAddWithoutValidation("Authorization", "AFSSessionID " + sessionId);
                if (!string.IsNullOrEmpty(globalSessionId))
                    message.Headers.TryAddWithoutValidation("X-Global-Session-Id", globalSessionId);
                using (var response = await Http.SendAsync(message).ConfigureAwait(false))
                {
                    var text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // With an empty body the message falls back to the reason phrase and code, so
                    // an empty 404 gives "Not Found (404)".
                    if (!response.IsSuccessStatusCode)
                        throw new FaultException(string.IsNullOrEmpty(text) ? $"{response.ReasonPhrase} ({(int)response.StatusCode})" : text);
                    // An empty body, as from a call typed object with no answer, yields
                    // default(T), which is null for reference types.
                    return string.IsNullOrEmpty(text) ? default : JsonConvert.DeserializeObject<T>(text);
                }
            }
        }

        public static Task<byte[]> GetBytesAsync(string url) => Http.GetByteArrayAsync(url);

        /// <summary>
        /// Null escapes to an empty string, so a null id gives an empty path segment rather than an
        /// exception.
        /// </summary>
        public static string Escape(string value) => Uri.EscapeDataString(value ?? string.Empty);
    }
}
