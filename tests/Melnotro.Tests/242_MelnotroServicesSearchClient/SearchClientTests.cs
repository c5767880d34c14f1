/*
 * Runs a local REST server whose handler returns the same facet JSON for every request and records
 * each request. The client gets its session through a delegate. Two calls with the session changed
 * between them show that the delegate is read on every call. The first response is checked as
 * parsed, and the first request as sent.
 */
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Services.Search.Client;
using Melnotro.Services.Search.Client.Dto.AdSearch;
using Melnotro.Stubs.RestServer;
using Xunit;

namespace Melnotro.Tests.SearchClient
{
    /// <summary>
    /// The search client against the local stand-in service (stubs/RestServer).
    /// </summary>
    public class SearchClientTests
    {
        [Fact]
        public async Task Facets_are_queried_with_the_session_of_the_moment()
        {
            using var server = new RestServer(_ => new StubResponse(200,
                "{\"Facets\":{\"Type\":[{\"FacetName\":\"Type\",\"TotalHitCount\":2,\"Counters\":[{\"Value\":\"Resistor\",\"Count\":2}]}]}}"));
            var session = "S-1";
            // The lambda captures the local variable `session`. Reassigning the variable changes
            // what the next call sends.
            var client = new Melnotro.Services.Search.Client.SearchClient(server.BaseUrl, () => session);

            var first = await client.QueryComponentTypeFacetsAsync(new QueryComponentTypeFacetsRequest());
            session = "S-2";
            await client.QueryComponentTypeFacetsAsync(new QueryComponentTypeFacetsRequest());

            Assert.Equal("Resistor", first.Facets["Type"].Single().Counters.Single().Value);
            Assert.Equal("/v1.0/adsearch/querycomponenttypefacets", server.Requests[0].PathAndQuery);
            // The Authorization header is the scheme AFSSessionID followed by the session value
            // read at the moment of the call.
            Assert.Equal(new[] { "AFSSessionID S-1", "AFSSessionID S-2" }, server.Requests.Select(r => r.Header("Authorization")));
            // A default request serializes ExcludeLifecycleGuids as an empty array, not as null or
            // by leaving it out.
            Assert.Contains("\"ExcludeLifecycleGuids\":[]", server.Requests[0].Body);
        }
    }
}
