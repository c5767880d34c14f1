/*
 * Runs the component health client against the local RestServer and checks both the request it
 * sends and how it reads the answer. The first test reads a component's health areas down through
 * issues and details, using a GET whose component id is escaped into the path. The second test
 * reads a report's components through a POST that carries the paging values in its JSON body. Each
 * server records its requests, so a test can check the path, the method and the body.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Services.ComponentHealth.Contracts;
using Melnotro.Services.ComponentHealth.Contracts.DTO;
using Melnotro.Stubs.RestServer;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Melnotro.Tests.ComponentHealth
{
    /// <summary>
    /// The component health client against the local stand-in service (stubs/RestServer).
    /// </summary>
    public class ComponentHealthClientTests
    {
        [Fact]
        public async Task A_components_health_is_read_per_area_with_the_guid_escaped_into_one_path_segment()
        {
            // The server answers every request with the same body, whatever the request asked for.
            using var server = new RestServer(_ => new StubResponse(200,
                "{\"areas\":[{\"name\":\"model\",\"title\":\"Models\",\"issues\":[{\"name\":\"no3d\",\"title\":\"No 3D body\",\"description\":\"d\",\"level\":20,\"details\":[{\"type\":\"A\",\"items\":[\"x\"]}]}]}]}"));
            var client = new ComponentHealthClient(server.BaseUrl);

            // "S-1" is passed in the session argument position, while "C/1" is the component id
            // placed into the path.
            var response = await client.GetSingleComponentHealthInfoAsync("S-1", "C/1", CancellationToken.None);

            // The slash in "C/1" is escaped as %2F, so the id stays a single path segment instead
            // of adding a level to the route.
            Assert.Equal("/v1.0/components/C%2F1/areas", server.Requests.Single().PathAndQuery);
            var area = Assert.Single(response.Areas);
            Assert.Equal("model", area.Name);
            var issue = Assert.Single(area.Issues);
            Assert.Equal("No 3D body", issue.Title);
            Assert.Equal(20, issue.Level);
            // Lowercase JSON keys such as "areas", "issues" and "details" are read into the DTO's
            // properties.
            Assert.Equal("A", Assert.Single(issue.Details).Type);
        }

        [Fact]
        public async Task A_reports_components_are_paged_through_a_posted_body()
        {
            using var server = new RestServer(_ => new StubResponse(200, "{\"components\":[{\"Comment\":\"R1\",\"Id\":\"R_7\"}]}"));
            var client = new ComponentHealthClient(server.BaseUrl);

            var response = await client.GetComponentsByReportNameAsync("S-1", ReportNames.Stock, new DtoPageRequest { Offset = 50, Limit = 25 }, CancellationToken.None);

            // The component's JSON "Id" is read into RevisionGuid.
            Assert.Equal("R_7", Assert.Single(response.Components).RevisionGuid);
            var request = server.Requests.Single();
            Assert.Equal("POST", request.Method);
            // The report name becomes a path segment, and the paging values go in the body instead
            // of the query string.
            Assert.Equal($"/v1.0/issues/{ReportNames.Stock}/page", request.PathAndQuery);
            var body = JObject.Parse(request.Body);
            // Offset and Limit keep the values set on DtoPageRequest, 50 and 25.
            Assert.Equal(50, (int)body["Offset"]);
            Assert.Equal(25, (int)body["Limit"]);
        }
    }
}
