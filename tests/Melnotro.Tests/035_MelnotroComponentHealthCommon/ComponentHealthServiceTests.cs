/*
 * Runs the component health service's requests against a local RestServer and checks how it reads
 * the replies. Serve starts the server with a handler that builds each reply. It then puts an
 * enterprise vault and a discovery manager where EDP.Utils keeps the server manager, and sets a
 * client whose options answer true and whose logger records errors. The discovery manager gives
 * the server's base URL, so every request the service makes lands on the handler, and the tests
 * read back the requests it recorded. Dispose clears both globals, so each test starts without the
 * previous test's wiring.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Melnotro.ComponentHealth.Common;
using Melnotro.Edp.UI.Controls.ComponentHealth;
using Melnotro.Stubs.RestServer;
using Melnotro.Tests.EdpUI;
using Newtonsoft.Json.Linq;
using RT_ClientServerInterface;
using RT_LoggerInterfaces;
using Rt_EDMS;
using Xunit;

namespace Melnotro.Tests.ComponentHealthCommon
{
    /// <summary>
    /// The health service against the local stand-in health service: the signed-in server's
    /// enterprise vault and discovery come from fakes put where EDP.Utils keeps the host's server
    /// manager, and the LibraryHealth option is on.
    /// </summary>
    public class ComponentHealthServiceTests : IDisposable
    {
        /// <summary>
        /// The private static field is reached by reflection. GetField returns null if the field is
        /// renamed, and the SetValue calls then throw NullReferenceException.
        /// </summary>
        private static readonly FieldInfo ServerManagerField = typeof(EDP.Utils).GetField("dxpServerManager", BindingFlags.NonPublic | BindingFlags.Static);
        /// <summary>
        /// Holds the first argument of every logger call. xUnit creates a new class instance per
        /// test, so the list starts empty in each test.
        /// </summary>
        private readonly List<string> loggedErrors = new List<string>();

        public void Dispose()
        {
            ServerManagerField.SetValue(null, null);
            DXP.GlobalVars.Client = null;
        }

        private RestServer Serve(Func<RecordedRequest, StubResponse> handler)
        {
            // The server has to exist first, because the discovery manager below answers with its
            // BaseUrl.
            var server = new RestServer(handler);
            // A new vault GUID each time, so the service builds a client for this server.
            var vault = HostFake<IEDMS_Vault>.Of((m, a) => m == "GetVaultGUID" ? Guid.NewGuid().ToString() : "S-1");
            // Every discovery call answers with the local server's base URL, whatever service is
            // asked for.
            var discovery = HostFake<IEDMS_DiscoveryServiceManager>.Of((m, a) => server.BaseUrl);
            // GetEnterpriseVault gives the vault; every other call on the manager gives the
            // discovery manager.
            ServerManagerField.SetValue(null, HostFake<IEDMS_DXPServerManager>.Of((m, a) => m == "GetEnterpriseVault" ? vault : (object)discovery));
            var options = HostFake<IInternalOptions>.Of((m, a) => true);
            // Every logger method is treated as an error: it records a[0] as a string and returns
            // null. A logger call whose first argument is not a string would throw here.
            var logger = HostFake<ILogger>.Of((m, a) => { loggedErrors.Add((string)a[0]); return null; });
            var logManager = HostFake<ILogManager>.Of((m, a) => logger);
            var api = HostFake<IClientAPI_Interface>.Of((m, a) => logManager);
            // GetInternalOptions gives the options object; every other member, including the call
            // that yields the client API, gives the api object, which in turn answers everything
            // with the log manager.
            DXP.GlobalVars.Client = HostFake<IClient>.Of((m, a) => m == "GetInternalOptions" ? options : (object)api);
            return server;
        }

        [Fact]
        public async Task A_components_issues_keep_only_real_issues_in_areas_that_have_some()
        {
            // The model area has a level 1 issue with details A and B, and a level 0 note. The
            // supply area has only a level 4 issue. The assertions expect just no3d in Models,
            // with the detail types joined as "A,B" and level 1 read as Warning. The level 0 and
            // level 4 issues are dropped, and so is the supply area once it has no issues left.
            using var server = Serve(_ => new StubResponse(200,
                "{\"areas\":[" +
                "{\"name\":\"model\",\"title\":\"Models\",\"issues\":[" +
                "{\"name\":\"no3d\",\"title\":\"No 3D body\",\"level\":1,\"details\":[{\"type\":\"A\"},{\"type\":\"B\"}]}," +
                "{\"name\":\"note\",\"title\":\"Note\",\"level\":0}]}," +
                "{\"name\":\"supply\",\"title\":\"Supply\",\"issues\":[{\"name\":\"fine\",\"level\":4}]}]}"));

            var areas = await ComponentHealthService.GetComponentIssues("C-1");

            // The service is expected to make exactly one request for a component's areas.
            Assert.Equal("/v1.0/components/C-1/areas", server.Requests.Single().PathAndQuery);
            var area = Assert.Single(areas);
            Assert.Equal("Models", area.Title);
            var issue = Assert.Single(area.Issues);
            Assert.Equal("no3d", issue.Name);
            Assert.Equal("A,B", issue.Types);
            Assert.Equal(ComponentIssueLevel.Warning, issue.Level);
        }

        [Fact]
        public async Task A_reports_components_are_read_as_revision_guids_without_their_prefix()
        {
            // GET requests are answered with the issue count; every other method gets the
            // component list. The ids carry both "R_" and "r_", and both prefixes are expected to
            // be stripped.
            using var server = Serve(request => request.Method == "GET"
                ? new StubResponse(200, "{\"issues\":2}")
                : new StubResponse(200, "{\"components\":[{\"Id\":\"R_a1\"},{\"Id\":\"r_b2\"}]}"));

            var guids = await ComponentHealthService.GetComponentGuidsByReportName("Stock");

            Assert.Equal(new[] { "a1", "b2" }, guids);
        }

        [Fact]
        public async Task A_reports_components_are_read_page_after_page()
        {
            // There are three ids and the issue count is 3. The handler reads Offset from the JSON
            // body and returns at most two ids from there: offset 0 gives a1 and b2, then offset 2
            // gives c3. JObject.Parse throws if a request other than GET has no JSON body.
            var ids = new[] { "R_a1", "R_b2", "R_c3" };
            // The service answers at most two components a page, from the offset asked.
            using var server = Serve(request => request.Method == "GET"
                ? new StubResponse(200, "{\"issues\":3}")
                : new StubResponse(200, "{\"components\":[" + string.Join(",", ids.Skip((int)JObject.Parse(request.Body)["Offset"]).Take(2).Select(id => "{\"Id\":\"" + id + "\"}")) + "]}"));

            var guids = await ComponentHealthService.GetComponentGuidsByReportName("Stock");

            Assert.Equal(new[] { "a1", "b2", "c3" }, guids);
        }

        [Fact]
        public async Task A_failing_service_is_logged_and_gives_no_issues()
        {
            // A 500 reply is expected to yield null rather than an exception, with exactly one
            // logged error beginning "Exception: ".
            using var server = Serve(_ => new StubResponse(500, "{}"));

            var areas = await ComponentHealthService.GetComponentIssues("C-1");

            Assert.Null(areas);
            Assert.StartsWith("Exception: ", Assert.Single(loggedErrors));
        }
    }
}
