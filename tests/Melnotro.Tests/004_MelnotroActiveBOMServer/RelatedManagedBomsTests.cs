using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Linq;
using ComponentSyncServer;
using Melnotro.ActiveBOM.Server.Common;
using Melnotro.Edp.SupplyChain.Afs;
using Melnotro.Edp.SupplyChain.Afs.Wrappers;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Tests.GalroZo;
using Melnotro.Tests.SupplyChainAfs;
using Xunit;

namespace Melnotro.Tests.ActiveBOMServer
{
    /// <summary>
    /// The related BOMs list reads a project's managed BOMs through the supply chain's vault helper,
    /// answered by the server stand-in's content vault.
    /// </summary>
    [Collection("Supply chain vaults")]
    public class RelatedManagedBomsTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "abom-rel-" + Guid.NewGuid().ToString("N"));
        private readonly StandInServer server;

        public RelatedManagedBomsTests()
        {
            server = new StandInServer(0, Path.Combine(folder, "imports"));
            server.Start();
            // The wrapper type is not public, so it is built by reflection through its non-public
            // constructor, taking the vault service address and false.
            var wrapper = (IVaultClient)Activator.CreateInstance(typeof(IVaultClient).Assembly.GetType("Melnotro.Edp.SupplyChain.Afs.Wrappers.VaultClientWrapper"),
                BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { server.Address + "/vault/vault.asmx", false }, null);
            wrapper.WrappedClient.SessionID = server.SessionId;
            Config.Init(new ManagedBomInfosTests.Vaults(new ManagedBomInfosTests.Vault(wrapper)));
        }

        public void Dispose()
        {
            // Initialize sets SupplyChainEntry.Instance for the whole process; resetting it to
            // null here keeps the next test from seeing this test's fake supply chain.
            typeof(SupplyChainEntry).GetProperty(nameof(SupplyChainEntry.Instance)).SetValue(null, null);
            server.Dispose();
            Directory.Delete(folder, true);
        }

        [Fact]
        public async Task A_projects_managed_boms_come_from_the_supply_chains_vault_helper()
        {
            // With no vault objects yet and no supply chain entry initialized, the list comes back
            // empty rather than failing.
            Assert.Empty(await ManagedBomHelper.GetManagedBomInfosAsync("P"));
            // A link from project P to item I1 carries the designator that becomes the BOM's name,
            // along with a creation time.
            server.AddVaultObject(new XElement("ALU_ItemLink", new XElement("ParentItemGUID", "P"), new XElement("ChildItemGUID", "I1"),
                new XElement("DesignatorString", "BOM-A"), new XElement("CreatedAt", "2026-03-01T00:00:00")));
            server.AddVaultObject(new XElement("ALU_Item", new XElement("GUID", "I1"), new XElement("CreatedAt", "2026-03-01T00:00:00")));
            // The fake supply chain answers its VaultHelper getter with a real VaultHelper, which
            // then reads from the vault configured in the constructor.
            SupplyChainEntry.Initialize(HostObject.Of<ISupplyChain>(new Dictionary<string, Func<object[], object>> { ["get_VaultHelper"] = _ => new VaultHelper() }));

            var infos = await ManagedBomHelper.GetManagedBomInfosAsync("P");

            Assert.Equal(new[] { "I1" }, infos.Select(info => info.PrimaryKey));
            Assert.Equal("BOM-A", infos[0].Name);
            // The item's CreatedAt text is read back as the matching DateTime.
            Assert.Equal(new DateTime(2026, 3, 1), infos[0].CreatedAt);
        }
    }
}
