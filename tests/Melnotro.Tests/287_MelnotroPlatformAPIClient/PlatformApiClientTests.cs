/*
 * Tests PlatformAPIClientSM against a StandInServer, which each test instance starts and seeds
 * with three custom parts and Dispose tears down, so every test gets its own server and data
 * folder. Each client is built through Create with a token and a KeepAliveManager. The manager
 * records every exception the client hands to TryRefreshSessionAsync. It returns NewSessionId only
 * when the parser installed through SetCustomExceptionParser judges that exception unauthorized,
 * so the client must install a parser before any refresh or the call fails on a null Parser. The
 * tests cover a paged part search, the latest model version, one successful token refresh, and a
 * refusal that leaves the error in the result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ComponentSyncServer;
using Melnotro.PlatformAPIClient.Clients;
using Melnotro.PlatformAPIClient.SessionManagement;
using StrawberryShake;
using Xunit;

namespace Melnotro.Tests.PlatformAPIClient
{
    /// <summary>
    /// Part 287's client with session keep-alive against the platform API of the server stand-in
    /// (GraphQL over HTTP): a part search read into the generated result objects and paged; the
    /// latest system design model version; an invalid token refreshed through the keep-alive
    /// manager and the call made again; a failure the manager does not renew left in the result.
    /// </summary>
    public class PlatformApiClientTests : IDisposable
    {
        /// <summary>
        /// Port 0 and a folder name built from a fresh Guid keep each test instance's server data
        /// apart from every other run.
        /// </summary>
        private readonly StandInServer server = new StandInServer(0, Path.Combine(Path.GetTempPath(), "platformapi-" + Guid.NewGuid().ToString("N")));

        private class KeepAliveManager : ISessionKeepAliveManager
        {
            /// <summary>
            /// The token given back on refresh. Null makes the manager decline to renew, which is
            /// the case the last test exercises.
            /// </summary>
            public string NewSessionId;
            /// <summary>
            /// Every exception the client passed in for a refresh, in order, so a test can check
            /// how many refreshes happened and what triggered them.
            /// </summary>
            public readonly List<Exception> Failures = new List<Exception>();
            public ICustomExceptionParser Parser;

            /// <summary>
            /// The synchronous path throws, so the refresh test passes only if the client takes the
            /// asynchronous refresh route.
            /// </summary>
            public string TryRefreshSession(string sessionId, Exception exception) => throw new NotSupportedException();

            public Task<string> TryRefreshSessionAsync(string sessionId, Exception exception)
            {
                Failures.Add(exception);
                // An exception the parser does not call unauthorized yields null, the same answer
                // as a manager with no new session.
                return Task.FromResult(Parser.IsUnauthorizedException(exception) ? NewSessionId : null);
            }

            public void SetCustomExceptionParser(ICustomExceptionParser parser) => Parser = parser;
        }

        public PlatformApiClientTests()
        {
            // The server is started before parts are added to it.
            server.Start();
            // The first two parts share a manufacturer name, which gives the paging test two
            // matches. The third part has a different manufacturer and is the only match for the
            // refresh tests' query.
            server.AddPlatformCustomPart("platform:part:1", "Yageo", "RC0603FR-0710KL", "RES 10K OHM 1% 0603", "Local parts", "B0F3A6D2-7C1E-4E55-9D1B-0D2C7A4A1E11", "Digikey", "311-10.0KHRCT-ND", 5000, 0.1, "USD");
            server.AddPlatformCustomPart("platform:part:2", "Yageo", "RC0603FR-071KL", "RES 1K OHM 1% 0603", "Local parts", "B0F3A6D2-7C1E-4E55-9D1B-0D2C7A4A1E11", "Mouser", "603-RC0603FR-071KL", 20, 0.2, "EUR");
            server.AddPlatformCustomPart("platform:part:3", "Murata", "GRM188R71H104KA93D", "CAP CER 0.1UF 50V 0603", "Local parts", "B0F3A6D2-7C1E-4E55-9D1B-0D2C7A4A1E11", "Digikey", "490-1532-1-ND", 800, 0.05, "USD");
        }

        public void Dispose() => server.Dispose();

        /// <summary>
        /// Without a manager, a fresh one with a null NewSessionId is used, so a refresh would be
        /// declined.
        /// </summary>
        private PlatformAPIClientSM Create(string token, KeepAliveManager manager = null)
            => new PlatformAPIClientSM(server.PlatformApiAddress, token, manager ?? new KeepAliveManager());

        [Fact]
        public async Task PartSearchReadsTheFoundPartsWithTheirSellersAndPages()
        {
            var client = Create(server.SessionId);

            // The lowercase query finds both parts whose manufacturer is stored capitalized,
            // giving TotalCount 2. With 1 and "1" the page holds a single node, the second part,
            // so there is a previous page and no next one.
            var result = await client.SearchPartsAsync("yageo", 1, "1");

            Assert.Empty(result.Errors);
            var search = result.Data.DesPartSearch;
            Assert.Equal(2, search.TotalCount);
            var node = search.Nodes.Single();
            Assert.Equal("RC0603FR-071KL", node.Mpn);
            // Only CustomPart is filled for a part seeded as a custom part.
            Assert.Null(node.LocalSupplyPart);
            var seller = node.CustomPart.Sellers.Single();
            Assert.Equal("Local parts", seller.CustomPartSource.Name);
            Assert.Equal("Mouser", seller.Company.Name);
            var offer = seller.Offers.Single();
            Assert.Equal(20, offer.InventoryLevel);
            Assert.Equal("EUR", offer.Prices.Single().Currency);
            Assert.True(search.PageInfo.HasPreviousPage);
            Assert.False(search.PageInfo.HasNextPage);
        }

        [Fact]
        public async Task LatestSystemModelVersionIsTheHighest()
        {
            // Versions 1 and 3 of one model. LatestVersion has to return 3 with its own download
            // URL.
            server.AddSystemModelVersion("system-design:sdm:7", "Drone", 1, "http://127.0.0.1/sdm/7/1");
            server.AddSystemModelVersion("system-design:sdm:7", "Drone", 3, "http://127.0.0.1/sdm/7/3");
            var client = Create(server.SessionId);

            var latest = await client.LatestSdmVersionAsync("system-design:sdm:7", "v1.1.0");
            // An id that was never added does not throw here: the failure is kept in the result
            // until EnsureNoErrors is called.
            var unknown = await client.LatestSdmVersionAsync("system-design:sdm:8", "v1.1.0");

            latest.EnsureNoErrors();
            Assert.Equal("Drone", latest.Data.SysSdmSystemModelById.Name);
            Assert.Equal(3, latest.Data.SysSdmSystemModelById.LatestVersion.Version);
            Assert.Equal("http://127.0.0.1/sdm/7/3", latest.Data.SysSdmSystemModelById.LatestVersion.DownloadUrl);
            Assert.Throws<GraphQLClientException>(() => unknown.EnsureNoErrors());
        }

        [Fact]
        public async Task AnInvalidTokenIsRefreshedAndTheCallMadeAgain()
        {
            // The manager hands back the server's valid session, so a refresh can succeed.
            var manager = new KeepAliveManager { NewSessionId = server.SessionId };
            // The server rejects the token "expired", which forces the first call to fail as
            // unauthorized.
            var client = Create("expired", manager);

            var result = await client.SearchPartsAsync("murata", 10, null);

            Assert.Empty(result.Errors);
            Assert.Equal("GRM188R71H104KA93D", result.Data.DesPartSearch.Nodes.Single().Mpn);
            // After a successful refresh the client keeps the new token as its AccessToken.
            Assert.Equal(server.SessionId, client.AccessToken);
            // Exactly one failure reached the manager, so the call was retried once. The client's
            // own check agrees that this failure was an unauthorized one.
            Assert.True(client.IsUnauthorizedException(manager.Failures.Single()));
        }

        [Fact]
        public async Task AFailureTheManagerDoesNotRenewStaysInTheResult()
        {
            var manager = new KeepAliveManager { NewSessionId = null };
            var client = Create("expired", manager);

            var result = await client.SearchPartsAsync("murata", 10, null);

            // With the refresh declined, the server's error code stays in result.Errors instead of
            // being thrown.
            Assert.Equal("AuthInvalidToken", result.Errors.Single().Code);
            Assert.Null(result.Data);
            // A declined refresh leaves the old token in place.
            Assert.Equal("expired", client.AccessToken);
            // An exception of another type whose message is the error code is not treated as
            // unauthorized, so the check does not rely on message text alone.
            Assert.False(client.IsUnauthorizedException(new InvalidOperationException("AuthInvalidToken")));
        }
    }
}
