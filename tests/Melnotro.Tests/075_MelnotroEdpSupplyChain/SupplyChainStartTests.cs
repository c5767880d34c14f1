/*
 * Starts the supply chain plug-in against a StandInServer and proxy host objects, and checks what
 * the started chain exposes: related BOMs, part providers after a vaults update, how concurrent
 * updates are ordered, and the host's view of providers. The constructor sets process-wide state
 * before each fact, namely the global host client and the private static vault manager field.
 * SupplyChainInitialization.Run then publishes SupplyChainEntry.Instance, and Dispose clears all
 * three. That shared static state is why the class sits in the "Supply chain vaults" collection,
 * since xUnit does not run tests of one collection in parallel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Linq;
using ComponentSyncServer;
using Melnotro.ActiveBOM.Server.Common;
using Melnotro.Edp.SupplyChain;
using Melnotro.Edp.SupplyChain.Afs;
using Melnotro.Edp.SupplyChain.Afs.Wrappers;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using Melnotro.Edp.SupplyChain.Plugin;
using Melnotro.Tests.GalroZo;
using Xunit;

namespace Melnotro.Tests.SupplyChain
{
    /// <summary>
    /// Part 075, the supply chain plug-in: its start (what the module's constructor runs before the
    /// WPF themes, which Mono cannot load) on the host stand-in's client sets up the supply chain
    /// that 004's related BOMs read; the part providers as the host gets them.
    /// </summary>
    [Collection("Supply chain vaults")]
    public class SupplyChainStartTests : IDisposable
    {
        /// <summary>
        /// Looked up once by reflection because the field is private and static. Each fact sets it
        /// to a proxy, and Dispose sets it back to null so no test sees another's proxy.
        /// </summary>
        private static readonly FieldInfo VaultManagerField = typeof(EDP.Utils).GetField("vaultManager", BindingFlags.NonPublic | BindingFlags.Static);
        /// <summary>
        /// Unique per instance, and xUnit builds a fresh instance for every fact. The "N" format
        /// gives 32 hex digits with no hyphens, so the name is safe as a path segment.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "sc75-" + Guid.NewGuid().ToString("N"));
        private readonly StandInServer server;

        public SupplyChainStartTests()
        {
            // The imports folder sits inside the temp folder, so the recursive delete in Dispose
            // removes whatever the server wrote there.
            server = new StandInServer(0, Path.Combine(folder, "imports"));
            server.Start();
            // The first test's assertion that no built-in part provider exists depends on this
            // client's preferences. The second test turns network activity on through its own
            // monitor instead.
            DXP.GlobalVars.Client = new Host.HostClient(TextWriter.Null, null, new Dictionary<string, string>());
            VaultManagerField.SetValue(null, HostObject.Of<Rt_EDMS.IEDMS_VaultManager>(new Dictionary<string, Func<object[], object>>()));
        }

        public void Dispose()
        {
            // Run sets the static Instance. Clearing it here keeps a started chain from leaking
            // into the next fact.
            typeof(SupplyChainEntry).GetProperty(nameof(SupplyChainEntry.Instance)).SetValue(null, null);
            VaultManagerField.SetValue(null, null);
            DXP.GlobalVars.Client = null;
            // The server goes down before its folder is deleted, so nothing is still writing under
            // the tree when it is removed.
            server.Dispose();
            Directory.Delete(folder, true);
        }

        [Fact]
        public async Task The_started_supply_chain_fills_the_related_boms_from_the_content_vault()
        {
            // The wrapper type is looked up by name in the assembly that defines IVaultClient and
            // built with non-public binding flags. Its arguments are the server's vault.asmx
            // endpoint and false.
            var wrapper = (IVaultClient)Activator.CreateInstance(typeof(IVaultClient).Assembly.GetType("Melnotro.Edp.SupplyChain.Afs.Wrappers.VaultClientWrapper"),
                BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { server.Address + "/vault/vault.asmx", false }, null);
            // Gives the wrapped client the session the server handed out, so its vault calls run
            // in that session.
            wrapper.WrappedClient.SessionID = server.SessionId;
            // The content vault item answers only its VaultClient getter, so any other member the
            // chain reads from it is not served.
            var content = HostObject.Of<IVaultItem>(new Dictionary<string, Func<object[], object>> { ["get_VaultClient"] = a => wrapper });
            // The extra interface makes the same proxy implement IVaultsStorage as well, which is
            // why it is passed twice to Run. GetVault yields the content item only for the content
            // vault id and null for any other.
            var vaults = HostObject.Of<IVaultsManager>(new Dictionary<string, Func<object[], object>>
            {
                ["GetVault"] = a => ((VaultId)a[0]).IsContentVault ? content : null,
            }, typeof(IVaultsStorage));
            // One link from parent P to child I1. Its DesignatorString "BOM-A" becomes the BOM's
            // name, as the assertion below expects.
            server.AddVaultObject(new XElement("ALU_ItemLink", new XElement("ParentItemGUID", "P"), new XElement("ChildItemGUID", "I1"),
                new XElement("DesignatorString", "BOM-A"), new XElement("CreatedAt", "2026-03-01T00:00:00")));
            server.AddVaultObject(new XElement("ALU_Item", new XElement("GUID", "I1"), new XElement("CreatedAt", "2026-03-01T00:00:00")));

            // Run must come before the helper call, because it is what sets up the supply chain
            // the static helper reads.
            SupplyChainInitialization.Run(vaults, (IVaultsStorage)vaults);

            var infos = await ManagedBomHelper.GetManagedBomInfosAsync("P");
            Assert.Equal(new[] { "BOM-A" }, infos.Select(info => info.Name));
            // The host stand-in's preferences allow no network activity: no built-in part provider.
            Assert.Empty(SupplyChainEntry.Instance.PartManager.PartProviders);
        }

        /// <summary>
        /// The list starts with GONE only. After the update hook runs it holds E1 and E2, and
        /// get_EnterpriseVaultIds hands out a copy on each call.
        /// </summary>
        [Fact]
        public async Task A_vaults_update_gives_each_new_enterprise_vault_a_part_catalog_provider_unless_it_disables_it()
        {
            var ids = new List<VaultId> { VaultId.FromGuid("GONE") };
            var vaults = HostObject.Of<IVaultsManager>(new Dictionary<string, Func<object[], object>>
            {
                ["GetVault"] = a => HostObject.Of<IVaultItem>(new Dictionary<string, Func<object[], object>>
                {
                    ["get_Features"] = f => new HashSet<VaultFeature>(((VaultId)a[0]).VaultGuid == "E2" ? new[] { VaultFeature.disableCC } : new VaultFeature[0]),
                }),
                ["get_ContentVaultId"] = a => VaultId.ContentVault,
                ["get_EnterpriseVaultIds"] = a => ids.ToList(),
                ["OnVaultsUpdatedAsync"] = a =>
                {
                    ids = new List<VaultId> { VaultId.FromGuid("E1"), VaultId.FromGuid("E2") };
                    return Task.FromResult(0);
                },
            }, typeof(IVaultsStorage));
            // Allowing network activity in preferences is what lets the built-in
            // AlnevioPartProvider be added. The assertion at the end expects exactly one of it.
            var network = HostObject.Of<Melnotro.Edp.SupplyChain.Contracts.EdpInteraction.INetworkActivityMonitor>(new Dictionary<string, Func<object[], object>> { ["IsAllowedInPreferences"] = a => true });
            SupplyChainInitialization.Run(vaults, (IVaultsStorage)vaults, null, network);
            var supplyChain = (Melnotro.Edp.SupplyChain.SupplyChain)SupplyChainEntry.Instance;
            // A provider for a vault that the update drops. The expected result shows the update
            // removes it.
            supplyChain.PartManager.PartProviders.Add(new Melnotro.Edp.SupplyChain.PartCatalogPartProvider.PartCatalogPartProvider(VaultId.FromGuid("GONE")));

            await supplyChain.OnVaultsUpdatedAsync(false);

            // Only providers that carry a vault id are compared. GONE is gone, E2 is skipped for
            // disableCC, and E1 remains.
            Assert.Equal(new[] { "E1" }, supplyChain.PartManager.PartProviders.OfType<IHasVaultId>().Select(provider => provider.VaultId.VaultGuid));
            Assert.Single(supplyChain.PartManager.PartProviders, provider => provider is Melnotro.Edp.SupplyChain.MelreRen.AlnevioPartProvider);
        }

        [Fact]
        public async Task A_second_vaults_update_starts_only_after_the_first_ends()
        {
            // Keeps the first refresh pending until the test releases it.
            var first = new TaskCompletionSource<int>();
            var refreshes = 0;
            var vaults = HostObject.Of<IVaultsManager>(new Dictionary<string, Func<object[], object>>
            {
                ["get_EnterpriseVaultIds"] = a => new List<VaultId>(),
                ["OnVaultsUpdatedAsync"] = a => ++refreshes == 1 ? first.Task : Task.FromResult(0),
            }, typeof(IVaultsStorage));
            SupplyChainInitialization.Run(vaults, (IVaultsStorage)vaults);
            var supplyChain = (Melnotro.Edp.SupplyChain.SupplyChain)SupplyChainEntry.Instance;

            // Both updates start without awaiting. The count of 1 below shows the second has not
            // reached the refresh while the first is still open.
            var one = supplyChain.OnVaultsUpdatedAsync(false);
            var two = supplyChain.OnVaultsUpdatedAsync(false);
            Assert.Equal(1, refreshes);

            // Releasing the first refresh lets the second run its own refresh. The count of 2
            // shows the calls are run one after the other and not merged.
            first.SetResult(0);
            await Task.WhenAll(one, two);
            Assert.Equal(2, refreshes);
        }

        [Fact]
        public void The_host_gets_the_part_providers_by_guid_or_index_each_with_its_options()
        {
            var partManager = new PartManager();
            // Registered under GUID "VAULT-1". The lookup below uses "vault-1", so the GUID match
            // ignores case.
            partManager.PartProviders.Add(new Melnotro.Edp.SupplyChain.PartCatalogPartProvider.PartCatalogPartProvider(VaultId.FromGuid("VAULT-1")));
            partManager.PartProviders.Add(HostObject.Of<IPartProvider>(new Dictionary<string, Func<object[], object>>
            {
                ["get_ProviderInfo"] = a => new PartProviderInfo("Plain", "P-2", PartProviderType.Unknown),
            }));
            var manager = new SupplyChainManager(partManager);

            // Two providers are counted. An unknown GUID and the past-the-end index 2 both give
            // null, while index 1, the proxy provider whose info has type Unknown, throws
            // ArgumentException.
            Assert.Equal(2, manager.GetPartProvidersCount());
            Assert.Equal("VAULT-1", manager.GetPartProviderByGUID("vault-1").GetGUID());
            Assert.Null(manager.GetPartProviderByGUID("none"));
            Assert.Null(manager.GetPartProvider(2));
            Assert.Throws<ArgumentException>(() => manager.GetPartProvider(1));
        }
    }
}
