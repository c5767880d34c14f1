/*
 * Checks ServerAddressHelper.FixSchemeAndPort, which turns a typed server address into a full one
 * with a scheme and a port. An explicit scheme or port is kept, and a missing one is derived from
 * the other. When a probe is given, a guessed port that does not answer is replaced.
 */
using System;
using Melnotro.Dxp.Edms.UnifiedLogin.Helpers;
using Xunit;

namespace Melnotro.Tests.UnifiedLogin
{
    /// <summary>
    /// How a typed server address gets its scheme and port (the sign-in screen normalizes with it).
    /// </summary>
    public class ServerAddressHelperTests
    {
        /// <summary>
        /// A bare host gets https on 443, and http alone gets 80. A port alone gives http for 9780
        /// but https for 8443, and another scheme keeps its given port.
        /// </summary>
        [Theory]
        [InlineData("server", "https", 443)]
        [InlineData("http://server", "http", 80)]
        [InlineData("server:9780", "http", 9780)]
        [InlineData("server:8443/path", "https", 8443)]
        [InlineData("ftp://server:21", "ftp", 21)]
        public void ExplicitSchemeAndPortWinAndMissingOnesFollowTheOther(string typed, string scheme, int port)
        {
            var address = ServerAddressHelper.FixSchemeAndPort(typed);

            var uri = new Uri(address);
            Assert.Equal(scheme, uri.Scheme);
            Assert.Equal(port, uri.Port);
            Assert.Equal("server", uri.Host);
            // No trailing slash is left on the result.
            Assert.False(address.EndsWith("/"));
        }

        [Fact]
        public void GuessedPortThatDoesNotAnswerTurnsToTheVaultPort()
        {
            string pinged = null;

            // The probe receives the guessed https address on 443; answering false makes the
            // helper switch to 9785.
            var fixedAddress = ServerAddressHelper.FixSchemeAndPort("server", url => { pinged = url; return false; });

            Assert.Equal(9785, new Uri(fixedAddress).Port);
            Assert.Equal(443, new Uri(pinged).Port);
            // An explicit port is never probed.
            Assert.Equal(443, new Uri(ServerAddressHelper.FixSchemeAndPort("https://server:443", url => false)).Port);
        }

        [Fact]
        public void EmptyOrHostlessAddressGivesNull()
        {
            // Without a host, the helper returns null rather than throwing.
            Assert.Null(ServerAddressHelper.FixSchemeAndPort(""));
            Assert.Null(ServerAddressHelper.FixSchemeAndPort(":80"));
        }
    }
}
