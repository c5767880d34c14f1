// Stand-in for the StrawberryShake GraphQL client runtime (not served by any registry here): the
// HTTP transport. A request is POSTed to the client's address as GraphQL JSON
// ({"id","operationName","query","variables"}); the answer's JSON body is handed back parsed,
// whatever the status (a GraphQL server reports errors in the body), or the failure that stopped it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace StrawberryShake.Transport
{
}

namespace StrawberryShake
{
    public interface IConnection<TResponseBody> where TResponseBody : class
    {
        Task<Response<TResponseBody>> SendAsync(OperationRequest request, CancellationToken cancellationToken = default);
    }
}

namespace StrawberryShake.Transport.Http
{
    public interface IHttpConnection : IConnection<JsonDocument> { }

    public sealed class HttpConnection : IHttpConnection
    {
        private readonly Func<HttpClient> _createClient;

        public HttpConnection(Func<HttpClient> createClient)
        {
            _createClient = createClient ?? throw new ArgumentNullException(nameof(createClient));
        }

        public async Task<Response<JsonDocument>> SendAsync(OperationRequest request, CancellationToken cancellationToken = default)
        {
            try
            {
                var client = _createClient();
                using (var content = new StringContent(Serialize(request), Encoding.UTF8, "application/json"))
                using (var message = new HttpRequestMessage(HttpMethod.Post, client.BaseAddress) { Content = content })
                using (var response = await client.SendAsync(message, cancellationToken).ConfigureAwait(false))
                {
                    var body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    JsonDocument document = null;
                    try { document = JsonDocument.Parse(body); }
                    catch (JsonException) { }
                    Exception failure = response.IsSuccessStatusCode ? null
                        : new HttpRequestException($"Response status code does not indicate success: {(int)response.StatusCode} ({response.ReasonPhrase}).");
                    if (document == null && failure == null)
                        failure = new InvalidDataException("The answer is no JSON document.");
                    return new Response<JsonDocument>(document, failure);
                }
            }
            catch (Exception ex) when (!(ex is OperationCanceledException && cancellationToken.IsCancellationRequested))
            {
                return new Response<JsonDocument>(null, ex);
            }
        }

        private static string Serialize(OperationRequest request)
        {
            using (var stream = new MemoryStream())
            {
                using (var writer = new Utf8JsonWriter(stream))
                {
                    writer.WriteStartObject();
                    writer.WriteString("id", request.Id);
                    writer.WriteString("operationName", request.Name);
                    writer.WriteString("query", Encoding.UTF8.GetString(request.Document.Body.ToArray()));
                    writer.WritePropertyName("variables");
                    WriteValue(writer, request.Variables);
                    writer.WriteEndObject();
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        private static void WriteValue(Utf8JsonWriter writer, object value)
        {
            switch (value)
            {
                case null: writer.WriteNullValue(); break;
                case string s: writer.WriteStringValue(s); break;
                case bool b: writer.WriteBooleanValue(b); break;
                case int i: writer.WriteNumberValue(i); break;
                case long l: writer.WriteNumberValue(l); break;
                case double d: writer.WriteNumberValue(d); break;
                case decimal m: writer.WriteNumberValue(m); break;
                case IEnumerable<KeyValuePair<string, object>> map:
                    writer.WriteStartObject();
                    foreach (var pair in map)
                    {
                        writer.WritePropertyName(pair.Key);
                        WriteValue(writer, pair.Value);
                    }
                    writer.WriteEndObject();
                    break;
                case System.Collections.IEnumerable list:
                    writer.WriteStartArray();
                    foreach (var item in list)
                        WriteValue(writer, item);
                    writer.WriteEndArray();
                    break;
                default: writer.WriteStringValue(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)); break;
            }
        }
    }
}
