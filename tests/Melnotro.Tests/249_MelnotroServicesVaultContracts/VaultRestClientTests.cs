/*
 * Checks that the vault REST client accepts a SOAP-style vault address as its base, by dropping
 * the query and keeping the path. Every call it makes sends the session id in the Authorization
 * header.
 */
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Services.Vault.Contracts;
using Melnotro.Stubs.RestServer;
using Xunit;

namespace Melnotro.Tests.VaultContracts
{
    /// <summary>
    /// The vault REST client with a session, against the local stand-in service (stubs/RestServer).
    /// </summary>
    public class VaultRestClientTests
    {
        [Fact]
        public async Task A_soap_style_vault_url_serves_as_the_rest_base_and_every_call_carries_the_session()
        {
            // Every request gets the same certification JSON back, so the test checks the
            // request's path and header rather than the data.
            using var server = new RestServer(_ => new StubResponse(200, "{\"ComponentRevisionGuid\":\"REV-1\",\"CertificationLevel\":3}"));
            // The "?cls=soap" query is dropped, and "vault/" remains the base that the versioned
            // route is appended to.
            var client = new VaultRestClientWithSession("S-1", server.BaseUrl + "vault/?cls=soap");

            var data = await client.GetCertificationDataAsync("REV-1");

            Assert.Equal(3, data.CertificationLevel);
            var request = server.Requests.Single();
            // The revision guid is sent as a query parameter on the certification route.
            Assert.Equal("/vault/v1.0/certification?revisionGuid=REV-1", request.PathAndQuery);
            // The header value is the "AFSSessionID" prefix followed by the session id given to
            // the constructor.
            Assert.Equal("AFSSessionID S-1", request.Header("Authorization"));
        }
    }
}
