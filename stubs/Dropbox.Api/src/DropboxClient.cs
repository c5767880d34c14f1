// Stand-in for Dropbox.Api.DropboxClient of the Dropbox .NET SDK: a client for one access token
// with the Files and Sharing routes that part 273 calls.
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Dropbox.Api
{
    public class DropboxClient : IDisposable
    {
        internal const string ApiUrl = "https://api.dropboxapi.com/2/";
        internal const string ContentUrl = "https://content.dropboxapi.com/2/";

        private readonly HttpClient _http;

        public DropboxClient(string oauth2AccessToken)
        {
            _http = new HttpClient();
            _http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", oauth2AccessToken);
            Files = new Files.Routes.FilesUserRoutes(this);
            Sharing = new Sharing.Routes.SharingUserRoutes(this);
        }

        public Files.Routes.FilesUserRoutes Files { get; }

        public Sharing.Routes.SharingUserRoutes Sharing { get; }

        public void Dispose()
        {
            _http.Dispose();
        }

        /// <summary>An RPC call: JSON argument in the body, JSON result.</summary>
        internal async Task<JObject> RpcAsync(string route, object arg)
        {
            var content = new StringContent(JsonConvert.SerializeObject(arg), Encoding.UTF8, "application/json");
            return await SendAsync(ApiUrl + route, content).ConfigureAwait(false);
        }

        /// <summary>An upload call: JSON argument in the Dropbox-API-Arg header, the bytes in the body.</summary>
        internal async Task<JObject> UploadAsync(string route, object arg, Stream body)
        {
            var content = new StreamContent(body);
            content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
            var request = new HttpRequestMessage(HttpMethod.Post, ContentUrl + route) { Content = content };
            request.Headers.Add("Dropbox-API-Arg", JsonConvert.SerializeObject(arg));
            return await SendAsync(request).ConfigureAwait(false);
        }

        private Task<JObject> SendAsync(string url, HttpContent content)
        {
            return SendAsync(new HttpRequestMessage(HttpMethod.Post, url) { Content = content });
        }

        private async Task<JObject> SendAsync(HttpRequestMessage request)
        {
            using (var response = await _http.SendAsync(request).ConfigureAwait(false))
            {
                string text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // Every failed status becomes a plain DropboxException holding the status code,
                // path and response body, and nothing is retried. The Dropbox SDK retries some
                // failures and throws typed subclasses such as ApiException<T>, AuthException or
                // RateLimitException.
                if (!response.IsSuccessStatusCode)
                    throw new DropboxException(string.Format("{0} {1}: {2}", (int)response.StatusCode, request.RequestUri.AbsolutePath, text));
                return string.IsNullOrWhiteSpace(text) || text.Trim() == "null" ? new JObject() : JObject.Parse(text);
            }
        }
    }

    /// <summary>A call the Dropbox API answered with an error.</summary>
    public class DropboxException : Exception
    {
        public DropboxException(string message) : base(message) { }
    }
}
