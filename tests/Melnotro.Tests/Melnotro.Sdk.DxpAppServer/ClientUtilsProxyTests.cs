/*
 * Checks ClientUtils proxy decisions for one WebProxy: remote wss and https addresses go through
 * the proxy with its credentials, while localhost and addresses matching the bypass pattern go
 * straight.
 */
using System;
using System.Net;
using Melnotro.Sdk.DxpAppServer;
using Xunit;

namespace Melnotro.Tests.SdkDxpAppServer
{
    /// <summary>
    /// Which requests of the service clients go through the proxy, and with which user.
    /// </summary>
    public class ClientUtilsProxyTests
    {
        [Fact]
        public void Remote_services_go_through_the_proxy_with_its_user_and_local_or_bypassed_ones_straight()
        {
            var proxy = new WebProxy("http://proxy.example:8080", false, new[] { "bypassed\\.example" })
            {
                Credentials = new NetworkCredential("pu", "pp")
            };

            var info = ClientUtils.GetProxyInfo(new Uri("wss://server.example/push"), proxy);
            // The address comes back in absolute form, with a trailing slash.
            Assert.Equal((WebProxyMode.Proxy, "http://proxy.example:8080/", "pu", "pp"), (info.Mode, info.Address.AbsoluteUri, info.User, info.Password));
            // Returns true when the proxy applies and hands its user name out.
            Assert.True(ClientUtils.GetClientProxyConfiguration(new Uri("https://server.example/"), proxy, out var user, out _) && user == "pu");

            Assert.Equal(WebProxyMode.NoProxy, ClientUtils.GetProxyInfo(new Uri("http://localhost:9780/vault"), proxy).Mode);
            Assert.Equal(WebProxyMode.NoProxy, ClientUtils.GetProxyInfo(new Uri("http://bypassed.example/"), proxy).Mode);
            // For a bypassed address, no client proxy is returned at all.
            Assert.Null(ClientUtils.GetClientWebProxy("http://bypassed.example/", proxy));
        }
    }
}
