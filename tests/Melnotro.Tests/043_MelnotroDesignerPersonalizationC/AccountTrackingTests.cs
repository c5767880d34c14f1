using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Designer.Personalization.Client;
using Melnotro.Stubs.RestServer;
using Xunit;

namespace Melnotro.Tests.PersonalizationClient
{
    /// <summary>
    /// Part 043: an account's tracked actions are posted as one registration to the endpoint (the
    /// local stand-in server); a refused post ends in an IOException. The HTTP client reads the
    /// endpoint once per process, so one test covers both.
    /// </summary>
    public class AccountTrackingTests
    {
        [Fact]
        public async Task Actions_are_posted_as_a_registration_and_a_refusal_is_an_io_error()
        {
            int posts = 0;
            using var server = new RestServer(_ => new StubResponse(++posts == 1 ? 200 : 500, "{}"));
            Settings.Endpoint = new Uri(server.BaseUrl + "track");
            var installation = Guid.NewGuid();
            Settings.Installation = installation;
            var live = Guid.NewGuid();
            var account = new Account(live);

            await account.TrackAsync(new TrackingAction(ActionType.Login, new Dictionary<string, string> { ["source"] = "start" }));

            var request = server.Requests.Single();
            Assert.Equal("POST", request.Method);
            Assert.Equal("/track", request.PathAndQuery);
            Assert.Contains($"\"live\":\"{live}\"", request.Body);
            Assert.Contains($"\"installation\":\"{installation}\"", request.Body);
            Assert.Contains("\"actions\":[{\"parameters\":[{\"key\":\"source\",\"value\":\"start\"}]", request.Body);

            await Assert.ThrowsAsync<IOException>(() => account.TrackAsync(new TrackingAction(ActionType.License)));
            await Assert.ThrowsAsync<ArgumentException>(() => account.TrackAsync(new TrackingAction[0]));
            Assert.Throws<ArgumentOutOfRangeException>(() => new TrackingAction(ActionType.Login, new Dictionary<string, string> { [new string('k', 65)] = "v" }));
        }
    }
}
