using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Melnotro.Rest.Http
{
    /// <summary>
    /// Builds the request messages of a <see cref="RestHttpClient"/>: the endpoint joined to the
    /// versioned service URL, and the body as JSON.
    /// </summary>
    internal sealed class HttpMessageBuilder
    {
        private const string JsonMediaType = "application/json";

        private readonly string versionedServiceUrl;

        public HttpMessageBuilder(string versionedServiceUrl)
        {
            this.versionedServiceUrl = versionedServiceUrl;
        }

        /// <summary>
        /// A null body sends no content.
        /// </summary>
        public HttpRequestMessage BuildHttpRequestMessage(HttpMethod method, string endpoint, JContainer body)
        {
            var message = new HttpRequestMessage(method, BuildUri(endpoint));
            if (body != null)
            {
                message.Content = new StringContent(body.ToString(Formatting.None), Encoding.UTF8, JsonMediaType);
            }

            return message;
        }

        /// <summary>
        /// The DTO is serialized straight into the stream that is sent, with no string in between.
        /// </summary>
        public HttpRequestMessage BuildPostRequestMessageWithStream(string endpoint, object dto)
        {
            var stream = new MemoryStream();
            using (var writer = new StreamWriter(stream, new UTF8Encoding(false), 4096, leaveOpen: true))
            {
                JsonSerializer.CreateDefault().Serialize(writer, dto);
            }

            stream.Position = 0;
            var content = new StreamContent(stream);
            content.Headers.ContentType = new MediaTypeHeaderValue(JsonMediaType) { CharSet = Encoding.UTF8.WebName };
            return new HttpRequestMessage(HttpMethod.Post, BuildUri(endpoint)) { Content = content };
        }

        /// <summary>
        /// One part per file (with its file name and content type), per string value and per JSON
        /// value, each named by its key.
        /// </summary>
        public HttpRequestMessage BuildMultipartFormDataMessage(HttpMethod method, string endpoint,
            IDictionary<string, MultipartFormDataFile> fileParameters,
            IDictionary<string, string> stringParameters,
            IDictionary<string, JContainer> jsonParameters)
        {
            var content = new MultipartFormDataContent();
            if (fileParameters != null)
            {
                foreach (var file in fileParameters)
                {
                    var fileContent = new StreamContent(file.Value.FileStream);
                    if (!string.IsNullOrEmpty(file.Value.ContentType))
                    {
                        fileContent.Headers.ContentType = MediaTypeHeaderValue.Parse(file.Value.ContentType);
                    }

                    content.Add(fileContent, file.Key, file.Value.FileName);
                }
            }

            if (stringParameters != null)
            {
                foreach (var value in stringParameters)
                {
                    content.Add(new StringContent(value.Value ?? string.Empty, Encoding.UTF8), value.Key);
                }
            }

            if (jsonParameters != null)
            {
                foreach (var value in jsonParameters)
                {
                    content.Add(new StringContent(value.Value?.ToString(Formatting.None) ?? "null", Encoding.UTF8, JsonMediaType), value.Key);
                }
            }

            return new HttpRequestMessage(method, BuildUri(endpoint)) { Content = content };
        }

        private Uri BuildUri(string endpoint)
            => new Uri(UrlHelper.Combine(versionedServiceUrl, endpoint ?? string.Empty));
    }
}
