// Stand-in for the REST services of the service clients (managed libraries, search, vault,
// component health, part catalog ...): an HttpListener on 127.0.0.1 at a free port. Each request
// is recorded and answered by the handler the test gives.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Stubs.RestServer
{
    public sealed class RestServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Func<RecordedRequest, StubResponse> handler;
        private readonly List<RecordedRequest> requests = new List<RecordedRequest>();
        private readonly Task loop;

        public RestServer(Func<RecordedRequest, StubResponse> handler)
        {
            this.handler = handler;
            var port = FreePort();
            BaseUrl = $"http://127.0.0.1:{port}/";
            listener.Prefixes.Add(BaseUrl);
            listener.Start();
            loop = Task.Run(ServeAsync);
        }

        /// <summary>
        /// "http://127.0.0.1:&lt;port&gt;/".
        /// </summary>
        public string BaseUrl { get; }

        public IReadOnlyList<RecordedRequest> Requests
        {
            get
            {
                lock (requests)
                {
                    return requests.ToList();
                }
            }
        }

        public void Dispose()
        {
            listener.Close();
            try
            {
                loop.Wait(TimeSpan.FromSeconds(5));
            }
            catch (AggregateException)
            {
            }
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private async Task ServeAsync()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync().ConfigureAwait(false);
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }

                _ = Task.Run(() => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            string body;
            using (var reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }

            var headers = request.Headers.AllKeys.ToDictionary(k => k, k => request.Headers[k], StringComparer.OrdinalIgnoreCase);
            var recorded = new RecordedRequest(request.HttpMethod, request.RawUrl, headers, body);
            lock (requests)
            {
                requests.Add(recorded);
            }

            StubResponse answer;
            try
            {
                answer = handler(recorded) ?? new StubResponse(404, null);
            }
            catch (Exception x)
            {
                answer = new StubResponse(500, x.Message, "text/plain");
            }

            if (answer.Delay > TimeSpan.Zero)
            {
                Thread.Sleep(answer.Delay);
            }

            try
            {
                var response = context.Response;
                response.StatusCode = answer.StatusCode;
                if (answer.Body != null)
                {
                    var bytes = Encoding.UTF8.GetBytes(answer.Body);
                    response.ContentType = answer.ContentType;
                    response.ContentLength64 = bytes.Length;
                    response.OutputStream.Write(bytes, 0, bytes.Length);
                }

                response.Close();
            }
            catch (Exception)
            {
                // The client went away (e.g. it timed out) before the answer.
            }
        }
    }

    /// <summary>
    /// What the server received: method, path with query as sent (not unescaped), headers and body
    /// text.
    /// </summary>
    public sealed class RecordedRequest
    {
        public RecordedRequest(string method, string pathAndQuery, IReadOnlyDictionary<string, string> headers, string body)
        {
            Method = method;
            PathAndQuery = pathAndQuery;
            Headers = headers;
            Body = body;
        }

        public string Method { get; }

        public string PathAndQuery { get; }

        public IReadOnlyDictionary<string, string> Headers { get; }

        public string Body { get; }

        public string Header(string name) => Headers.TryGetValue(name, out var value) ? value : null;
    }

    /// <summary>
    /// The answer: status, body (none when null), its media type, and an optional delay before it.
    /// </summary>
    public sealed class StubResponse
    {
        public StubResponse(int statusCode, string body, string contentType = "application/json", TimeSpan delay = default)
        {
            StatusCode = statusCode;
            Body = body;
            ContentType = contentType;
            Delay = delay;
        }

        public int StatusCode { get; }

        public string Body { get; }

        public string ContentType { get; }

        public TimeSpan Delay { get; }
    }
}
