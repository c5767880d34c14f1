/*
 * Tests the caching vault client against the StandInServer's vault. Data read with a live session
 * is stored in the client's SQLite cache under the test folder, and read back when a client uses
 * the offline session id. The constructor fills the vault with two life-cycle states, two item
 * revisions in those states and a link from R1 to R2. Each test first reads through an online
 * client, then builds a new offline client on the same cache folder, so only the cache can answer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ComponentSyncServer;
using Xunit;

namespace Melnotro.Tests.VaultCachingClient
{
    /// <summary>
    /// The caching vault client over the server stand-in's vault: what it reads online is kept in the
    /// vault's SQLite cache and read back offline.
    /// </summary>
    public class VaultCachingClientTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "vaultcache-" + Guid.NewGuid().ToString("N"));
        private readonly StandInServer server;

        public VaultCachingClientTests()
        {
            // Mono looks for the native SQLite library beside xunit's shadow copy of System.Data.SQLite.
            var native = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SQLite.Interop.dll");
            var shadow = Path.Combine(Path.GetDirectoryName(typeof(System.Data.SQLite.SQLiteConnection).Assembly.Location), "SQLite.Interop.dll");
            if (File.Exists(native) && !File.Exists(shadow))
                File.Copy(native, shadow);
            server = new StandInServer(0, folder);
            server.Start();
            // R1 is RELEASED and R2 is PLANNED, and these states decide which revisions the cache
            // keeps.
            server.AddVaultObject(Object("ALU_LifeCycleState", "PLANNED", ("IsInitialState", "true")));
            server.AddVaultObject(Object("ALU_LifeCycleState", "RELEASED", ("IsInitialState", "false")));
            server.AddVaultObject(Object("ALU_ItemRevision", "R1", ("HRID", "CMP-1-A.1"), ("LifeCycleStateGUID", "RELEASED")));
            server.AddVaultObject(Object("ALU_ItemRevision", "R2", ("HRID", "CMP-2-A.1"), ("LifeCycleStateGUID", "PLANNED")));
            server.AddVaultObject(Object("ALU_ItemRevisionLink", "L1", ("ParentItemRevisionGUID", "R1"), ("ChildItemRevisionGUID", "R2")));
        }

        public void Dispose() => server.Dispose();

        /// <summary>
        /// Builds a vault object element named by its kind, with the GUID first and then one child
        /// element per field.
        /// </summary>
        private static XElement Object(string kind, string guid, params (string Name, string Value)[] fields) =>
            new XElement(kind, new XElement("GUID", guid), fields.Select(f => new XElement(f.Name, f.Value)));

        /// <summary>
        /// The client on its Dapper cache: Entity Framework keeps one configuration per process, and
        /// part 228's tests set theirs.
        /// </summary>
        private sealed class AdvancedCacheClient : Melnotro.Dxp.Edms.VaultCachingClient.VaultCachingClient
        {
            public AdvancedCacheClient(string baseDataPath, string serviceUrl, string vaultGuid)
                : base(baseDataPath, serviceUrl, vaultGuid, "Stand-in vault", "USER-1")
            {
                // The advanced cache is switched on in the constructor, before any read.
                UseAdvancedCache = true;
            }
        }

        /// <summary>
        /// Each call makes a new client on the same cache folder, so nothing carries over in memory
        /// between online and offline reads.
        /// </summary>
        private Melnotro.Dxp.Edms.VaultCachingClient.VaultCachingClient Client(string session) =>
            new AdvancedCacheClient(Path.Combine(folder, "cache"), server.Address + "/vault/vault.asmx", server.VaultGuid) { SessionID = session };

        [Fact]
        public void Released_revisions_read_online_are_read_back_offline_and_planned_ones_are_not_kept()
        {
            // Online, both revisions come back from the vault.
            var online = Client(server.SessionId).GetItemRevisions(new List<string> { "R1", "R2" });
            var offline = Client(Melnotro.Dxp.Edms.VaultCachingClient.VaultCachingClient.OfflineSessionId).GetItemRevisions(new List<string> { "R1", "R2" });

            Assert.Equal(new[] { "R1", "R2" }, online.Select(r => r.GUID).OrderBy(g => g));
            // Offline, only R1 is found, because the planned R2 was not written to the cache.
            Assert.Equal("CMP-1-A.1", offline.Single().HRID);
        }

        [Fact]
        public void Links_asked_by_their_parent_revisions_are_read_back_offline_and_other_filters_go_to_the_vault()
        {
            // Asking for links by a list of parent GUIDs caches the links found for R1.
            Client(server.SessionId).GetItemRevisionLinks("ParentItemRevisionGUID IN ('R1')");
            var offline = Client(Melnotro.Dxp.Edms.VaultCachingClient.VaultCachingClient.OfflineSessionId);

            // An equality filter on the parent is answered from the cache.
            Assert.Equal("R2", offline.GetItemRevisionLinks("ParentItemRevisionGUID='R1'").Single().ChildItemRevisionGUID);
            // A filter on the child cannot be answered from the cache and goes to the vault, which
            // fails with the offline session.
            Assert.ThrowsAny<Exception>(() => offline.GetItemRevisionLinks("ChildItemRevisionGUID='R2'"));
        }

        [Fact]
        public void Folders_read_online_by_a_filter_keep_the_other_folders_for_offline_reads()
        {
            server.AddVaultObject(Object("ALU_Folder", "F1", ("HRID", "Parts")));
            server.AddVaultObject(Object("ALU_Folder", "F2", ("HRID", "Boards")));

            // Reading one folder by a filter still stores the other folders.
            Assert.Equal("F1", Client(server.SessionId).GetFolders("GUID='F1'").Single().GUID);
            var offline = Client(Melnotro.Dxp.Edms.VaultCachingClient.VaultCachingClient.OfflineSessionId).GetFolders("GUID='F2'");

            // F2 was never asked for online, yet it is read back offline with its HRID.
            Assert.Equal("Boards", offline.Single().HRID);
        }
    }
}
