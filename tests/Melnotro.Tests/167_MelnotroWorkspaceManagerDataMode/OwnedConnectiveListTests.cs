using System.IO;
using Melnotro.WorkspaceManager.DataModel;
using Xunit;

namespace Melnotro.Tests.WorkspaceManagerDataModel
{
    /// <summary>A net's removed items, kept in its owned list, walked as the net's own jobs walk them.</summary>
    public class OwnedConnectiveListTests
    {
        [Fact]
        public void A_net_s_removed_pin_still_names_the_document_that_hosts_it()
        {
            var document = new DocumentAdvSimModel(null, Path.Combine(Path.GetTempPath(), "owned167.mdl"));
            var net = new Net(document);
            var pin = new Pin(document);
            net.AddNetItem(pin);
            net.RemoveNetItem(pin);

            var hosts = new ConnectiveList(document);
            net.GetState_HostsDocuments(hosts);

            Assert.Equal(1, hosts.Count);
            Assert.Same(document, hosts[0]);
        }
    }
}
