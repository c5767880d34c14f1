/*
 * Wraps each endpoint of the requirements service in a method that builds a relative path,
 * escaping every id, and passes the method, path and optional body to SendAsync. SendAsync appends
 * the path to the base URL, adds the session ids current at that moment as headers, serialises the
 * body, checks the status and deserialises the answer. The HttpClient is given by the caller and
 * is not disposed here.
 */
namespace Melnotro.Requirements.Client
{
    using System;
    using System.Net.Http;
    using System.Text;
    using System.Threading.Tasks;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    /// <summary>
    /// The requirements service's API: each call sends the current session ids as headers and JSON
    /// bodies, and reads JSON back (an empty answer reads as null). A status that is not a success
    /// throws <see cref="HttpRequestException"/>.
    /// </summary>
    public class RequirementsApiClient
    {
        /// <summary>
        /// StringEnumConverter writes and reads enums by member name. NullValueHandling.Ignore
        /// drops null properties from bodies and leaves missing ones at their defaults when
        /// reading.
        /// </summary>
        private static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
        {
            Converters = { new StringEnumConverter() },
            NullValueHandling = NullValueHandling.Ignore,
        };

        private readonly string baseUrl;
        private readonly HttpClient httpClient;

        public RequirementsApiClient(string baseUrl, HttpClient httpClient)
        {
            this.baseUrl = baseUrl;
            this.httpClient = httpClient;
        }

        public string SessionId { get; set; }

        public string GlobalSessionId { get; set; }

        /// <summary>The service URL with one trailing slash, so that relative paths append to it.</summary>
        public static string NormalizeApiUrl(string serviceUrl)
        {
            // "x/api//" and "x/api" both give "x/api/"; a null URL throws NullReferenceException.
            return serviceUrl.TrimEnd('/') + "/";
        }

        public Task<RequirementsDto> GetProjectRequirementsAsync(string projectId, bool includeVerificationItems)
        {
            return SendAsync<RequirementsDto>(HttpMethod.Get,
                $"projects/{Escape(projectId)}/requirements?includeVerificationItems={(includeVerificationItems ? "true" : "false")}", null);
        }

        public Task<RequirementsDto> SearchProjectRequirementsAsync(string projectId, GetRequirementsRequest request)
        {
            return SendAsync<RequirementsDto>(HttpMethod.Post, $"projects/{Escape(projectId)}/requirements/search", request);
        }

        public Task LinkProjectToBlockAsync(LinkProjectBlockDto link)
        {
            // The answer, if any, is still parsed as object and then dropped, since the returned
            // Task carries no result.
            return SendAsync<object>(HttpMethod.Post, "projects/links", link);
        }

        public Task UnlinkProjectFromBlockAsync(string projectId)
        {
            return SendAsync<object>(HttpMethod.Delete, $"projects/{Escape(projectId)}/links", null);
        }

        public Task<ProjectBlockMappingsDto> SearchProjectBlockMappingsAsync(GetProjectBlockDto request)
        {
            return SendAsync<ProjectBlockMappingsDto>(HttpMethod.Post, "projects/links/search", request);
        }

        public Task<RequirementDto> UpdateRequirementVerificationItemStatusAsync(string projectId, string requirementId,
            string verificationItemId, SetVerificationStatusRequestDto request)
        {
            return SendAsync<RequirementDto>(HttpMethod.Put,
                $"projects/{Escape(projectId)}/requirements/{Escape(requirementId)}/verification-items/{Escape(verificationItemId)}/status", request);
        }

        public Task<ConnectionInfoDto> GetValispaceConnectionInfoAsync()
        {
            return SendAsync<ConnectionInfoDto>(HttpMethod.Get, "connection-info", null);
        }

        /// <summary>
        /// A null id becomes an empty segment, as in "projects//links". Characters such as '/' and
        /// '?' become %2F and %3F, so an id stays within one segment.
        /// </summary>
        private static string Escape(string value) => Uri.EscapeDataString(value ?? string.Empty);

        private async Task<T> SendAsync<T>(HttpMethod method, string path, object body)
        {
            // Paths have no leading slash, so baseUrl must already end with '/' as NormalizeApiUrl
            // makes it; otherwise "x/api" plus "projects" gives "x/apiprojects".
            using var request = new HttpRequestMessage(method, baseUrl + path);
            if (SessionId != null)
                request.Headers.Add("SessionId", SessionId);
            if (GlobalSessionId != null)
                request.Headers.Add("GlobalSessionId", GlobalSessionId);
            if (body != null)
                request.Content = new StringContent(JsonConvert.SerializeObject(body, JsonSettings), Encoding.UTF8, "application/json");

            // With ConfigureAwait(false), the rest of this method need not run on the caller's
            // context.
            using var response = await httpClient.SendAsync(request).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            var text = response.Content == null ? null : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            // An empty or whitespace answer, such as a 204, gives default(T), which is null for
            // every DTO type used here.
            return string.IsNullOrWhiteSpace(text) ? default : JsonConvert.DeserializeObject<T>(text, JsonSettings);
        }
    }
}
