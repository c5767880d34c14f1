/*
 * Runs the managed libraries client against a local REST server that records each request and
 * answers with a fixed response. The tests check both the request the client built (method, path,
 * query, header and body) and how it parses the reply.
 */
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Services.ManagedLibraries.Contracts;
using Melnotro.Services.ManagedLibraries.Contracts.Dto;
using Melnotro.Stubs.RestServer;
using Xunit;

namespace Melnotro.Tests.ManagedLibraries
{
    /// <summary>
    /// The managed libraries client against the local stand-in service (stubs/RestServer).
    /// </summary>
    public class ManagedLibrariesClientTests
    {
        [Fact]
        public async Task Shared_libraries_are_asked_for_by_library_type_name_and_read_back()
        {
            // The reply gives LibraryType as the number 2, which the client must read back as
            // SharedLibraryType.Tenant.
            using var server = new RestServer(_ => new StubResponse(200,
                "{\"SharedLibraries\":[{\"Guid\":\"L1\",\"Name\":\"Tenant lib\",\"LibraryType\":2}]}"));
            // The base address ends in "api", and the client appends the version segment and the
            // resource after it.
            var client = new ManagedLibrariesClient(server.BaseUrl + "api", ManagedLibrariesConstants.CurrentApiVersion);

            var response = await client.GetManagedLibraries("S-1", new ManagedLibrariesRequestDto { LibraryType = SharedLibraryType.Tenant });

            var library = Assert.Single(response.SharedLibraries);
            Assert.Equal("Tenant lib", library.Name);
            Assert.Equal(SharedLibraryType.Tenant, library.LibraryType);
            var request = server.Requests.Single();
            // In the query the library type is sent by its enum name, not by its number.
            Assert.Equal("/api/v1.0/SharedLibraries?LibraryType=Tenant", request.PathAndQuery);
            // The session id is sent in the Authorization header behind the AFSSessionID scheme.
            Assert.Equal("AFSSessionID S-1", request.Header("Authorization"));
        }

        [Fact]
        public async Task Sharing_the_default_library_posts_the_emails_to_its_share_action()
        {
            // A 200 reply with no body is enough, because sharing returns nothing to read.
            using var server = new RestServer(_ => new StubResponse(200, null));
            var client = new ManagedLibrariesClient(server.BaseUrl, ManagedLibrariesConstants.CurrentApiVersion);

            await client.ShareDefaultLibraryToUsers("S-1", new[] { "a@x.test", "b@x.test" });

            var request = server.Requests.Single();
            Assert.Equal("POST", request.Method);
            Assert.Equal("/v1.0/DefaultSharedLibrary/share", request.PathAndQuery);
            // The addresses are posted as a JSON array in the order given.
            Assert.Contains("\"a@x.test\",\"b@x.test\"", request.Body);
        }
    }
}
