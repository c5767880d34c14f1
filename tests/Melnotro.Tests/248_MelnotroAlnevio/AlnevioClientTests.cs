/*
 * Checks the parts data client against an HttpListener that the tests start on a free loopback
 * port. Serve answers each request on a background task through a callback that gets the path
 * (without "/api") and the body. On the sign-in path it also sets a session cookie. The tests show
 * that the client signs in with its key and password first, then posts the request to a route
 * named after the request type. It reads the JSON answer into DTOs, and a 400 answer is turned
 * into AlnevioRequestException carrying the service's ResponseStatus.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Melnotro.Alnevio;
using Melnotro.Alnevio.Dto;
using Melnotro.Alnevio.Exceptions;
using Xunit;

namespace Melnotro.Tests.Alnevio
{
    /// <summary>
    /// The parts data client signs in by API key, posts each request as JSON to its route and reads the
    /// answer; a refused request (400) comes back as the service's error.
    /// </summary>
    public class AlnevioClientTests
    {
        /// <summary>
        /// The loop runs until the listener stops, since GetContext throws once the listener is
        /// closed. The catch then ends the task, so disposing the listener at the end of a test
        /// also stops serving.
        /// </summary>
        private static void Serve(HttpListener listener, Func<string, string, (int, string)> answer)
        {
            Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); } catch { return; }
                    var body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    // The "/api" prefix is cut off here, so answer callbacks match routes such as
                    // "/auth/apikey" and "/RequestSuppliers".
                    var path = context.Request.Url.AbsolutePath.Substring("/api".Length);
                    var (status, text) = answer(path, body);
                    // Only the sign-in answer carries the ss-pid cookie. The cookie is added even
                    // when the callback returns an empty body, as in the second test.
                    if (path == "/auth/apikey")
                        context.Response.AppendCookie(new Cookie("ss-pid", "s1"));
                    // The status must be set before anything is written to the output stream,
                    // because writing sends the headers.
                    context.Response.StatusCode = status;
                    var bytes = Encoding.UTF8.GetBytes(text);
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            });
        }

        /// <summary>
        /// Binding a TcpListener to port 0 lets the system pick a free port, which is read and
        /// released so the HttpListener can take it.
        /// </summary>
        private static HttpListener Listen(out Uri address)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            address = new Uri($"http://127.0.0.1:{port}/api");
            var listener = new HttpListener();
            // HttpListener prefixes must end with a slash, which the address built above lacks, so
            // one is added here.
            listener.Prefixes.Add(address + "/");
            listener.Start();
            return listener;
        }

        [Fact]
        public void SignsInThenPostsTheRequestToItsRouteAndReadsTheAnswer()
        {
            string authBody = null;
            using (var listener = Listen(out var address))
            {
                Serve(listener, (path, body) =>
                {
                    // The sign-in body is captured so the test can check that the password is sent
                    // in the JSON.
                    if (path == "/auth/apikey") { authBody = body; return (200, "{\"SessionId\":\"s1\"}"); }
                    // The answer is an object keyed by "1" and "2", and the client returns its
                    // values as a list in that key order.
                    return path == "/RequestSuppliers" ? (200, "{\"1\":{\"SupName\":\"Digi\"},\"2\":{\"SupName\":\"Mouser\"}}") : (404, "");
                });
                // Each test signs in with a fresh key.
                var client = new AlnevioClient(address, "key-" + Guid.NewGuid(), "pw");

                var suppliers = client.GetAllSuppliers(new RequestSuppliers());

                Assert.Equal(new[] { "Digi", "Mouser" }, suppliers.ConvertAll(s => s.SupName));
                Assert.Contains("\"Password\":\"pw\"", authBody);
            }
        }

        [Fact]
        public void RefusedRequestThrowsTheServicesError()
        {
            using (var listener = Listen(out var address))
            {
                // Sign-in succeeds with an empty JSON object and no SessionId in the body; only
                // the cookie is sent.
                Serve(listener, (path, body) => path == "/auth/apikey"
                    ? (200, "{}")
                    : (400, "{\"ResponseStatus\":{\"ErrorCode\":\"Invalid\",\"Message\":\"Unknown supplier\"}}"));
                var client = new AlnevioClient(address, "key-" + Guid.NewGuid(), "pw");

                var ex = Assert.Throws<AlnevioRequestException>(() => client.GetAllSuppliers(new RequestSuppliers()));

                // The error code is read from the ResponseStatus object in the body of the 400
                // answer.
                Assert.Equal("Invalid", ex.ResponseStatus.ErrorCode);
            }
        }
    }
}
