/*
 * Checks two parts of the component type settings. Vault folders are read from a StandInServer
 * into a tree sorted by name, and the next revision ID is computed from a naming scheme. The
 * folder test starts a server in its own temporary folder and adds folder objects with parent
 * links. It reaches the server through a connection object that answers GetSessionId with the
 * session id and every other member with the vault address.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using ComponentSyncServer;
using Melnotro.Edp.ComponentSearch.ServerWrapper.CategorySettings;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using Melnotro.Tests.EdpUI;
using Xunit;

namespace Melnotro.Tests.ComponentSearchServer
{
    /// <summary>
    /// Part 063's component type settings: the server's folders as a tree (from the server
    /// stand-in's vault), and the ID a template's new revision gets from the item's naming scheme.
    /// </summary>
    public class CategorySettingsTests
    {
        [Fact]
        public void The_vaults_folders_come_as_a_tree_of_paths_sorted_by_name()
        {
            using var server = new StandInServer(0, Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid().ToString("N")));
            server.Start();
            // F3 and F4 point to F2 through ParentFolderGUID, and an empty parent marks a
            // top-level folder. Resistors is added before Capacitors, so the order checked later
            // comes from sorting.
            foreach (var (guid, name, parent) in new[] { ("F2", "Resistors", null), ("F1", "Capacitors", null), ("F3", "Chip", "F2"), ("F4", "Array", "F2") })
                server.AddVaultObject(new XElement("ALU_Folder", new XElement("GUID", guid), new XElement("HRID", name), new XElement("ParentFolderGUID", parent ?? "")));
            var connection = HostFake<IAfsConnectionInfo>.Of((m, a) => m == "GetSessionId" ? server.SessionId : server.Address + "/vault/vault.asmx");

            var folders = new ComponentSettingsServerInteractionFactory(null).GetSettingsServerInteraction(connection).GetAllFolders();

            Assert.Equal(new[] { "Capacitors", "Resistors" }, folders.Select(f => f.Value));
            // Child paths join folder names with backslashes and end with one. Array comes before
            // Chip even though it was added later.
            Assert.Equal(new[] { @"Resistors\Array\", @"Resistors\Chip\" }, folders[1].SubValues.Select(f => f.Path));
            // Each child carries its parent folder's GUID.
            Assert.Equal("F2", folders[1].SubValues.First().ParentGuid);
        }

        [Fact]
        public void A_new_revision_counts_on_the_last_level_of_the_previous_revisions_id()
        {
            // Two levels separated by '.', the first starting at '1' and the second at 'A'.
            var scheme = new VaultRevisionNamingScheme(new ALU_RevisionNamingScheme { LevelSeparator = ".", LevelStartValues = { "1", "A" } });

            string Next(params string[] previous)
            {
                var revision = new VaultItemRevision(true);
                revision.SetNextRevisionID(scheme, previous == null ? null : new VaultItemRevision { RevisionIdLevels = previous.ToList() });
                return revision.RevisionId;
            }

            // Passing null as the whole params array means there is no previous revision, so every
            // level takes its start value.
            Assert.Equal("1.A", Next(null));
            // Only the last level advances. 9 becomes 10 as a number, Z becomes AA and AZ becomes
            // BA, with letters counting like digits.
            Assert.Equal("2.10", Next("2", "9"));
            Assert.Equal("2.AA", Next("2", "Z"));
            Assert.Equal("2.BA", Next("2", "AZ"));
        }
    }
}
