/*
 * Builds a requirements data provider for project P-1 from BootstrapperBuilder's registrations, a
 * global host client and a server-managers proxy aimed at a RestServer, then asks it for the
 * linked block. The provider first searches project links and fetches that project's requirements
 * only when a link maps to its project. The RestServer records each request for the asserts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Melnotro.Requirements.Contracts.ID;
using Melnotro.Requirements.Contracts.Interfaces;
using Melnotro.Requirements.Contracts.Models;
using Melnotro.Requirements.DataProvider;
using Melnotro.Requirements.DataProvider.DataProvider;
using Melnotro.Stubs.RestServer;
using Melnotro.Tests.GalroZo;
using RT_ClientServerInterface;
using Rt_Portal;
using Xunit;

namespace Melnotro.Tests.RequirementsDataProvider
{
    /// <summary>
    /// The provider the requirements plug-in resolves for a project, reading the linked block from
    /// the requirements service (the local stand-in, stubs/RestServer).
    /// </summary>
    public class RequirementsDataProviderTests : IDisposable
    {
        /// <summary>
        /// One requirement with one verification item, served for every request except the link
        /// search.
        /// </summary>
        private const string Requirements =
            "{\"Items\":[{\"Id\":\"R-1\",\"Title\":\"Ripple\",\"TotalItems\":2,\"VerifiedItems\":1,\"VerificationSummary\":\"PartiallyVerified\"," +
            "\"VerificationItems\":[{\"VerificationItemId\":\"V-1\",\"Name\":\"Scope\",\"Status\":\"Verified\"}]}]}";

        /// <summary>
        /// Provider sets the global client, so it is cleared after each test.
        /// </summary>
        public void Dispose() => DXP.GlobalVars.Client = null;

        private static IRequirementsDataProvider Provider(RestServer server)
        {
            // The portal also implements IServerModule; its SessionHandle G-1 is what goes out as
            // GlobalSessionId.
            var portal = HostObject.Of<IPortal>(new Dictionary<string, Func<object[], object>> { ["SessionHandle"] = _ => "G-1" }, typeof(IServerModule));
            // GetServerModuleByName answers the portal whatever name is asked.
            DXP.GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>>
            {
                ["GetProductName"] = _ => "Melnotro",
                ["GetServerModuleByName"] = _ => portal,
            });
            var builder = new ContainerBuilder();
            BootstrapperBuilder.Register(builder);
            // The service URL is the RestServer's base, and S-1 becomes the SessionId header.
            builder.RegisterInstance(HostObject.Of<IDxpServerManagersProxy>(new Dictionary<string, Func<object[], object>>
            {
                ["GetRequirementsServiceUrl"] = _ => server.BaseUrl,
                ["GetSessionId"] = _ => "S-1",
            })).As<IDxpServerManagersProxy>();
            var project = HostObject.Of<IProjectInfo>(new Dictionary<string, Func<object[], object>> { ["get_ID"] = _ => "P-1".ToStrictID<ProjectID>() });
            return DataProviderFactory.Create(project, builder.Build());
        }

        [Fact]
        public async Task The_linked_block_is_read_with_the_project_and_global_sessions()
        {
            // Two mappings: P-2 is another project, and p-1 matches P-1 though its case differs,
            // which selects the Power block.
            using var server = new RestServer(r => new StubResponse(200, r.PathAndQuery.StartsWith("/projects/links/search")
                ? "{\"Mappings\":[{\"ProjectId\":\"P-2\",\"BlockName\":\"Other\"},{\"ProjectId\":\"p-1\",\"BlockId\":\"B-9\",\"BlockName\":\"Power\"}]}"
                : Requirements));

            var block = await Provider(server).GetLinkedRequirements();

            Assert.Equal("Power", block.BlockMappingInfo.ValispaceBlockName);
            var item = Assert.Single(block.Items);
            Assert.Equal(("Ripple", 2L, RequirementVerificationSummary.PartiallyVerified), (item.Title, item.TotalItems, item.VerificationSummary));
            Assert.Equal(("V-1", VerificationStatus.Verified), (item.VerificationItems.Single().Id, item.VerificationItems.Single().Status));
            // The requirements path uses the project's own id P-1, not the mapping's p-1.
            Assert.Equal(new[] { "/projects/links/search", "/projects/P-1/requirements?includeVerificationItems=true" }, server.Requests.Select(r => r.PathAndQuery));
            // Both requests carry both session headers.
            Assert.All(server.Requests, r => Assert.Equal(("S-1", "G-1"), (r.Header("SessionId"), r.Header("GlobalSessionId"))));
        }

        [Fact]
        public async Task A_project_without_a_mapping_is_unlinked_and_its_requirements_are_not_asked_for()
        {
            // The only mapping is for P-2, so P-1 has none.
            using var server = new RestServer(r => new StubResponse(200, "{\"Mappings\":[{\"ProjectId\":\"P-2\"}]}"));

            Assert.Null(await Provider(server).GetLinkedRequirements());
            // Only the link search was sent.
            Assert.Single(server.Requests);
        }
    }
}
