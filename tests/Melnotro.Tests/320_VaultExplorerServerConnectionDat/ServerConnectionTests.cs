using System;
using VaultExplorer.ServerConnection.Datalayer.Abstractions;
using VaultExplorer.ServerConnection.Datalayer.Data;
using VaultExplorer.ServerConnection.Datalayer.Providers;
using Xunit;

namespace Melnotro.Tests.VaultExplorerServerConnection
{
    /// <summary>
    /// The server list's rules: a server is enabled once its catalog address is known (the change
    /// is announced once), addresses are joined with single slashes, and a host without the file
    /// service yields an empty list rather than an error.
    /// </summary>
    public class ServerConnectionTests
    {
        [Fact]
        public void EnabledChangeIsAnnouncedOnlyWhenTheValueChanges()
        {
            var server = new ServerInfo("Vault", "guid", "http://127.0.0.1/vault", ServerType.Afs, false);
            int raised = 0;
            server.OnEnabledChanged += (s, e) => raised++;

            server.Enabled = false;
            server.Enabled = true;
            server.Enabled = true;

            Assert.Equal(1, raised);
        }

        [Fact]
        public void AppendJoinsPathsWithSingleSlashes()
        {
            var uri = new Uri("http://127.0.0.1/base/").Append("/learn/", "more");

            Assert.Equal("http://127.0.0.1/base/learn/more", uri.AbsoluteUri);
        }

        [Fact]
        public void NoFileServiceGivesAnEmptyServerList()
        {
            Assert.Empty(new ServersProvider().GetAvailableServers());
        }
    }
}
