using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Linq;
using ComponentSyncServer;
using Melnotro.Edp.SupplyChain.Afs;
using Melnotro.Edp.SupplyChain.Afs.Wrappers;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
using Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks;
using Melnotro.PlatformAPIClient.Interfaces;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using Melnotro.Services.PartCatalog.Contracts;
using Xunit;

namespace Melnotro.Tests.SupplyChainAfs
{
    /// <summary>
    /// The managed BOMs of a project read from the server stand-in's content vault: one per linked
    /// child, its newest revision (or the item when the links name none), named by the newest link's
    /// designators, with the newest non-empty publish note of its stage.
    /// </summary>
    [Collection("Supply chain vaults")]
    public class ManagedBomInfosTests : IDisposable
    {
        /// <summary>
        /// A GUID in the folder name keeps each test instance's imports apart from every other run.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "afs76-" + Guid.NewGuid().ToString("N"));
        private readonly StandInServer server;

        public ManagedBomInfosTests()
        {
            // The server is started here because the wrapper below is built from its Address.
            server = new StandInServer(0, Path.Combine(folder, "imports"));
            server.Start();
            var wrapper = (IVaultClient)Activator.CreateInstance(typeof(IVaultClient).Assembly.GetType("Melnotro.Edp.SupplyChain.Afs.Wrappers.VaultClientWrapper"),
                BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { server.Address + "/vault/vault.asmx", false }, null);
            wrapper.WrappedClient.SessionID = server.SessionId;
            // Config is global state, so every test in this class replaces it with a manager that
            // holds only this server's content vault.
            Config.Init(new Vaults(new Vault(wrapper)));
        }

        public void Dispose()
        {
            // The server is disposed before its imports folder is deleted.
            server.Dispose();
            Directory.Delete(folder, true);
        }

        [Fact]
        public async Task A_projects_managed_boms_are_its_linked_childrens_newest_revisions_or_items_by_creation()
        {
            // The link for I1 has no GUID element, and I1 has no revisions, so the item itself is
            // expected back.
            Add("ALU_ItemLink", null, ("ParentItemGUID", "P"), ("ChildItemGUID", "I1"), ("DesignatorString", "BOM-A"), ("CreatedAt", "2026-03-01T00:00:00"));
            Add("ALU_Item", "I1", ("LifeCycleDefinitionGUID", "D1"), ("Description", "item"), ("CreatedAt", "2026-03-01T00:00:00"));
            // I2 has two links to P. The newer one, BOM-B from 1 Feb, names the result; "old" from
            // 1 Jan does not.
            Add("ALU_ItemLink", "R1", ("ParentItemGUID", "P"), ("ChildItemGUID", "I2"), ("DesignatorString", "old"), ("CreatedAt", "2026-01-01T00:00:00"));
            Add("ALU_ItemLink", "R2", ("ParentItemGUID", "P"), ("ChildItemGUID", "I2"), ("DesignatorString", "BOM-B"), ("CreatedAt", "2026-02-01T00:00:00"));
            // This link belongs to parent OTHER, so I3 must not appear in P's results.
            Add("ALU_ItemLink", "X1", ("ParentItemGUID", "OTHER"), ("ChildItemGUID", "I3"), ("CreatedAt", "2026-01-01T00:00:00"));
            Add("ALU_ItemRevision", "R1", ("ItemGUID", "I2"), ("ReleaseDate", "2026-01-05T00:00:00"), ("CreatedAt", "2026-01-05T00:00:00"));
            // Only R2 has a lifecycle state. It leads through S1 to stage ST2, Released.
            Add("ALU_ItemRevision", "R2", ("ItemGUID", "I2"), ("ReleaseDate", "2026-02-05T00:00:00"), ("CreatedAt", "2026-02-05T00:00:00"), ("LifeCycleStateGUID", "S1"));
            Add("ALU_LifeCycleState", "S1", ("LifeCycleStageGUID", "ST2"));
            Add("ALU_LifeCycleStage", "ST1", ("LifeCycleDefinitionGUID", "D1"), ("Name", "Planned"));
            Add("ALU_LifeCycleStage", "ST2", ("LifeCycleDefinitionGUID", "D2"), ("Name", "Released"));
            // C2 for I1 is newer (3 Mar) but has no note, so the expected description is C1's
            // "first plan".
            Add("ALU_LifeCycleStateChange", "C1", ("LifeCycleStageGUID", "ST1"), ("ItemGUID", "I1"), ("Note", "first plan"), ("CreatedAt", "2026-03-02T00:00:00"));
            Add("ALU_LifeCycleStateChange", "C2", ("LifeCycleStageGUID", "ST1"), ("ItemGUID", "I1"), ("CreatedAt", "2026-03-03T00:00:00"));
            // C3 is newer than C4, but it belongs to revision R1. The expected "R2 notes" shows
            // that notes are taken from the chosen revision's changes only.
            Add("ALU_LifeCycleStateChange", "C3", ("LifeCycleStageGUID", "ST2"), ("ItemGUID", "I2"), ("ItemRevisionGUID", "R1"), ("Note", "R1 notes"), ("CreatedAt", "2026-02-09T00:00:00"));
            Add("ALU_LifeCycleStateChange", "C4", ("LifeCycleStageGUID", "ST2"), ("ItemGUID", "I2"), ("ItemRevisionGUID", "R2"), ("Note", "R2 notes"), ("CreatedAt", "2026-02-08T00:00:00"));

            var infos = await new VaultHelper().GetManagedBomInfosAsync("P");

            // R2, created 5 Feb, comes before I1, created 1 Mar.
            Assert.Equal(new[] { "R2", "I1" }, infos.Select(info => info.Guid));
            Assert.Equal(new[] { "BOM-B", "BOM-A" }, infos.Select(info => info.Name));
            Assert.Equal(new[] { "R2 notes", "first plan" }, infos.Select(info => info.Description));
            // The date is the revision's own CreatedAt (5 Feb), not its link's (1 Feb).
            Assert.Equal(new DateTime(2026, 2, 5), infos[0].CreatedAt);
        }

        [Fact]
        public async Task A_childs_revisions_are_asked_for_its_link_guids_as_a_comma_separated_list()
        {
            Add("ALU_ItemLink", "R1", ("ParentItemGUID", "P"), ("ChildItemGUID", "I2"), ("DesignatorString", "old"), ("CreatedAt", "2026-01-01T00:00:00"));
            Add("ALU_ItemLink", "R2", ("ParentItemGUID", "P"), ("ChildItemGUID", "I2"), ("DesignatorString", "BOM-B"), ("CreatedAt", "2026-02-01T00:00:00"));
            Add("ALU_ItemRevision", "R1", ("ItemGUID", "I2"), ("ReleaseDate", "2026-01-05T00:00:00"), ("CreatedAt", "2026-01-05T00:00:00"));
            Add("ALU_ItemRevision", "R2", ("ItemGUID", "I2"), ("ReleaseDate", "2026-02-05T00:00:00"), ("CreatedAt", "2026-02-05T00:00:00"));
            // The recorder wraps the client installed by the constructor and then replaces it in
            // Config, so VaultHelper reaches the server only through the recorder.
            var client = new RevisionFilters(Config.Vaults.GetVault(VaultId.ContentVault).VaultClient);
            Config.Init(new Vaults(new Vault(client)));

            var infos = await new VaultHelper().GetManagedBomInfosAsync("P");

            // Both link GUIDs go into a single quoted, comma-separated IN filter, and the
            // revisions are asked for exactly once.
            Assert.Equal(new[] { "GUID IN ('R1','R2')" }, client.Filters);
            Assert.Equal(new[] { "R2" }, infos.Select(info => info.Guid));
        }

        /// <summary>
        /// Builds one record whose element name is the kind. A GUID child is added only when a guid
        /// is given, then one child element per field, in order.
        /// </summary>
        private void Add(string kind, string guid, params (string Name, string Value)[] fields) =>
            server.AddVaultObject(new XElement(kind, guid == null ? null : new XElement("GUID", guid), fields.Select(f => new XElement(f.Name, f.Value))));

        /// <summary>The stand-in's vault client, keeping the filters the revisions are asked with.</summary>
        internal sealed class RevisionFilters : IVaultClient
        {
            private readonly IVaultClient inner;

            public RevisionFilters(IVaultClient inner) => this.inner = inner;

            public List<string> Filters { get; } = new List<string>();

            public string Guid => inner.Guid;
            public string Name => inner.Name;
            public string SessionId => inner.SessionId;
            public string ServiceUrl => inner.ServiceUrl;
            public Melnotro.Sdk.DxpAppServer.VaultClient WrappedClient => inner.WrappedClient;
            public IReadOnlyCollection<VaultItemRevision> GetItemRevisions(string filter, VaultRequestOptions options) => inner.GetItemRevisions(filter, options);
            public VaultItem GetItemByGuid(string guid, VaultRequestOptions options) => inner.GetItemByGuid(guid, options);
            public VaultItemRevision GetItemRevisionByGuid(string guid, VaultRequestOptions options) => inner.GetItemRevisionByGuid(guid, options);
            public IReadOnlyCollection<VaultItemRevisionLink> GetItemRevisionLinks(string filter, VaultRequestOptions options) => inner.GetItemRevisionLinks(filter, options);
            public IReadOnlyCollection<string> GetImageDownloadUrls(List<string> imageKeys) => inner.GetImageDownloadUrls(imageKeys);
            public ALU_RawSearchResult ALU_RawSearchVault(ALU_RawSearchParams parameters) => inner.ALU_RawSearchVault(parameters);
            public Task<VaultItemLinkList> GetItemLinksAsync(string filter, VaultRequestOptions options) => inner.GetItemLinksAsync(filter, options);
            public Task<VaultItemList> GetItemsAsync(string filter, VaultRequestOptions options) => inner.GetItemsAsync(filter, options);
            public VaultLifeCycleDefinition GetLifeCycleDefinitionByGuid(string guid, VaultRequestOptions options) => inner.GetLifeCycleDefinitionByGuid(guid, options);
            public Task<VaultItemLinkList> GetItemLinksByParentAsync(string parentItemGuid) => inner.GetItemLinksByParentAsync(parentItemGuid);
            public Task<VaultItem> GetItemByGuidAsync(string guid) => inner.GetItemByGuidAsync(guid);
            public Task<List<VaultItemRevision>> GetItemRevisionsAsync(string filter)
            {
                // The filter is recorded before the call is forwarded, so it is kept even if the
                // inner call fails.
                Filters.Add(filter);
                return inner.GetItemRevisionsAsync(filter);
            }
            public Task<VaultLifeCycleStateList> GetLifeCycleStatesAsync() => inner.GetLifeCycleStatesAsync();
            public Task<List<VaultLifeCycleStage>> GetLifeCycleStagesAsync() => inner.GetLifeCycleStagesAsync();
            public Task<List<VaultItemParameter>> GetItemParametersByOwnerGUIDAsync(string itemGuid) => inner.GetItemParametersByOwnerGUIDAsync(itemGuid);
            public Task<List<VaultItemRevisionParameter>> GetItemRevisionParametersByOwnerGUIDAsync(string revisionGuid) => inner.GetItemRevisionParametersByOwnerGUIDAsync(revisionGuid);
            public Task<List<ALU_LifeCycleStateChange>> GetLifeCycleStateChangesAsync(string stage, string item, string version) => inner.GetLifeCycleStateChangesAsync(stage, item, version);
        }

        internal sealed class Vaults : IVaultsManager
        {
            private readonly IVaultItem content;

            public Vaults(IVaultItem content) => this.content = content;

            public string LiveSessionId => null;

            /// <summary>
            /// Only the content vault exists. Any other id gets null.
            /// </summary>
            public IVaultItem GetVault(VaultId id) => id.IsContentVault ? content : null;

            public IVaultItem GetActiveEnterpriseVault() => null;
        }

        /// <summary>
        /// Only VaultClient is backed. Every catalog, platform and health-check client is null, and
        /// the vault reports no features and is not an enterprise vault.
        /// </summary>
        internal sealed class Vault : IVaultItem
        {
            public Vault(IVaultClient client) => VaultClient = client;

            public IVaultClient VaultClient { get; }
            public Melnotro.Edp.SupplyChain.Afs.Wrappers.IPartCatalogClient PartCatalogClient => null;
            public IPartCatalogPartChoicesClient PartChoicesClient => null;
            public IPartCatalogPartExtraDataClient PartExtraDataClient => null;
            public IPartCatalogCapabilitiesClient PartCatalogCapabilitiesClient => null;
            public IPartCatalogPermissionsClient PartCatalogPermissionsClient => null;
            public IPlatformAPIClient PlatformAPIClient => null;
            public IPartExtraDataManager PartExtraDataManager => null;
            public IPartCatalogPartHealthCheckProvider PartHealthCheckProvider => null;
            public string SessionId => null;
            public string Name => "Content";
            public ISet<VaultFeature> Features => new HashSet<VaultFeature>();
            public bool IsEnterpriseVault => false;
        }
    }
}
