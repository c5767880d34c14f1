/*
 * Drives ItemsClient, a subclass of RestHttpClient, against RestServer. RestServer is a local HTTP
 * server that records every request and answers with a StubResponse chosen per request. Each test
 * calls one method of the subclass. That method passes an endpoint, query pairs, a body, session
 * ids and an optional error handler to the base class's GetAsync or PostAsync, and the asserts
 * read the recorded request or the thrown exception. The cases cover the versioned URL, headers,
 * JSON in both directions, mapping of error responses, the timeout and an unreachable host.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.ServiceModel;
using System.Threading.Tasks;
using Melnotro.Rest.Http;
using Melnotro.Stubs.RestServer;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Melnotro.Tests.RestHttp
{
    /// <summary>
    /// RestHttpClient as a typed service client joins it: a derived client builds a request with the
    /// protected helpers and runs it; the service is the local stand-in server (stubs/RestServer).
    /// </summary>
    public class RestHttpClientTests
    {
        /// <summary>
        /// The JSON shape shared by both directions: responses with a Name property deserialize
        /// into it, and request bodies serialize from it.
        /// </summary>
        private sealed class Item
        {
            public string Name { get; set; }
        }

        private sealed class ItemsClient : RestHttpClient
        {
            public ItemsClient(string serviceUrl, string apiVersion, TimeSpan? timeout = null)
                : base(serviceUrl, apiVersion, null, timeout)
            {
            }

            /// <summary>
            /// The query pairs go in as key and value, and the session id becomes the Authorization
            /// header.
            /// </summary>
            public Task<Item> GetItemAsync(string sessionId, string kind)
                => GetAsync<Item>("items", new[] { new KeyValuePair<string, string>("kind", kind) }, sessionId);

            /// <summary>
            /// The handler sees the failed response, and its return value becomes the result: null
            /// for 404, and an item named "other" for any other error status.
            /// </summary>
            public Task<Item> GetItemOrNullAsync(string sessionId)
                => GetAsync<Item>("items", null, sessionId, customErrorHandler: r => r.StatusCode == HttpStatusCode.NotFound ? null : new Item { Name = "other" });

            /// <summary>
            /// The leading slash makes no difference, because root and endpoint are joined with one
            /// slash.
            /// </summary>
            public Task AddItemAsync(string sessionId, string globalSessionId, Item item)
                => PostAsync("/items", item, sessionId, globalSessionId);
        }

        [Fact]
        public async Task Get_goes_to_the_versioned_url_with_query_and_session_and_reads_the_json()
        {
            // Every request gets status 200 with the same JSON body.
            using var server = new RestServer(_ => new StubResponse(200, "{\"Name\":\"R1\"}"));
            using var client = new ItemsClient(server.BaseUrl + "api", "1.0");

            var item = await client.GetItemAsync("S-1", "a b");

            Assert.Equal("R1", item.Name);
            var request = server.Requests.Single();
            Assert.Equal("GET", request.Method);
            // Version 1.0 goes in as the segment v1.0 between the root path and the endpoint, and
            // the space in "a b" is encoded as +.
            Assert.Equal("/api/v1.0/items?kind=a+b", request.PathAndQuery);
            // The session id is sent under the AFSSessionID scheme.
            Assert.Equal("AFSSessionID S-1", request.Header("Authorization"));
            Assert.Contains("application/json", request.Header("Accept"));
            // The User-Agent ends with a dash and the client's class name, so the server can tell
            // derived clients apart.
            Assert.EndsWith("-ItemsClient", request.Header("User-Agent"));
            Assert.Equal("2", request.Header("X-Request-Dpth"));
        }

        [Fact]
        public async Task Post_sends_the_body_as_json_and_session_headers_only_when_given()
        {
            using var server = new RestServer(_ => new StubResponse(204, null));
            // Unversioned leaves out the version segment, so the path is just /items.
            using var client = new ItemsClient(server.BaseUrl, RestHttpClient.Unversioned);

            await client.AddItemAsync("S-1", "G-1", new Item { Name = "R2" });
            // Null session ids must drop both session headers rather than send them empty.
            await client.AddItemAsync(null, null, new Item { Name = "R3" });

            var withSession = server.Requests[0];
            Assert.Equal("POST", withSession.Method);
            Assert.Equal("/items", withSession.PathAndQuery);
            Assert.Equal("R2", (string)JObject.Parse(withSession.Body)["Name"]);
            Assert.Equal("G-1", withSession.Header("AFSGlobalSessionID"));
            var withoutSession = server.Requests[1];
            Assert.Null(withoutSession.Header("Authorization"));
            Assert.Null(withoutSession.Header("AFSGlobalSessionID"));
        }

        [Fact]
        public async Task An_error_response_becomes_a_fault_when_its_body_is_a_json_error_else_an_unexpected_response()
        {
            // A query containing kind=json gets a 400 whose body is a JSON error with code and
            // message. Every other request gets a 502 HTML page.
            using var server = new RestServer(r => r.PathAndQuery.Contains("kind=json")
                ? new StubResponse(400, "{\"code\":\"BadKind\",\"message\":\"Kind is unknown\"}")
                : new StubResponse(502, "<html>gateway</html>", "text/html"));
            using var client = new ItemsClient(server.BaseUrl, "1.0");

            // The JSON error becomes a FaultException<UnspecifiedError>, with the code name and
            // reason taken from the body's code and message. GetStatusCode still returns the HTTP
            // status.
            var fault = await Assert.ThrowsAsync<FaultException<UnspecifiedError>>(() => client.GetItemAsync("S", "json"));
            Assert.Equal("BadKind", fault.Code.Name);
            Assert.Equal("Kind is unknown", fault.Reason.ToString());
            Assert.Equal(HttpStatusCode.BadRequest, fault.GetStatusCode());

            // A body that is not a JSON error yields RestHttpClientUnexpectedResponseException,
            // which carries the status and the raw text.
            var unexpected = await Assert.ThrowsAsync<RestHttpClientUnexpectedResponseException>(() => client.GetItemAsync("S", "html"));
            Assert.Equal(HttpStatusCode.BadGateway, unexpected.HttpStatusCode);
            Assert.Equal("<html>gateway</html>", unexpected.ResponseString);
            Assert.Equal(HttpStatusCode.BadGateway, unexpected.GetStatusCode());
        }

        [Fact]
        public async Task A_custom_error_handler_answers_an_error_response_instead_of_an_exception()
        {
            using var server = new RestServer(_ => new StubResponse(404, "{\"code\":\"NotFound\"}"));
            using var client = new ItemsClient(server.BaseUrl, "1.0");

            // The 404 goes to the custom handler, which returns null, so no exception is thrown.
            Assert.Null(await client.GetItemOrNullAsync("S"));
        }

        [Fact]
        public async Task A_request_that_outlasts_the_default_timeout_ends_in_a_timeout()
        {
            // The server waits two seconds before answering, while the client allows only 200 ms.
            using var server = new RestServer(_ => new StubResponse(200, "{}", delay: TimeSpan.FromSeconds(2)));
            using var client = new ItemsClient(server.BaseUrl, "1.0", TimeSpan.FromMilliseconds(200));

            await Assert.ThrowsAsync<TimeoutException>(() => client.GetItemAsync("S", "slow"));
        }

        [Fact]
        public async Task An_unreachable_service_becomes_an_unexpected_response_without_status()
        {
            string deadUrl;
            // Creating and disposing a server gives a URL that nothing listens on any more.
            using (var server = new RestServer(_ => null))
            {
                deadUrl = server.BaseUrl;
            }

            using var client = new ItemsClient(deadUrl, "1.0");

            var error = await Assert.ThrowsAsync<RestHttpClientUnexpectedResponseException>(() => client.GetItemAsync("S", "x"));
            // No response arrived, so there is no status. The transport's HttpRequestException is
            // kept as the inner exception.
            Assert.Null(error.HttpStatusCode);
            Assert.IsType<HttpRequestException>(error.InnerException);
        }
    }
}
