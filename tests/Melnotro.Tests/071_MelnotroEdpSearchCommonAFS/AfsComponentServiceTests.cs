/*
 * Tests the component service against a StandInServer vault that holds objects built as XML
 * elements. The vault client reads the server's session id on each call. Downloaded files go under
 * the folder this class returns as the application data folder, which Dispose deletes after
 * stopping the server. The constructor adds lifecycle state L1, which every revision points to;
 * each test adds revisions, links, folders or files and reads them back through the service.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using ComponentSyncServer;
using Melnotro.Edp.Search.Common.AFS;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using Xunit;

namespace Melnotro.Tests.SearchCommonAFS
{
    /// <summary>
    /// The search's component data read from the server stand-in's vault: a component's details
    /// with its models' files from the revision file cache, folders for placement and lifecycle
    /// states.
    /// </summary>
    public class AfsComponentServiceTests : IDisposable, ISpecialFolderProvider
    {
        /// <summary>
        /// Content type GUIDs for component, footprint and symbol revisions. The test expects
        /// linked revisions to be sorted into footprints and symbols by these ids.
        /// </summary>
        private const string Component = "CB3C11C4-E317-11DF-B822-12313F0024A2";
        private const string Footprint = "CB09A478-E317-11DF-B822-12313F0024A2";
        private const string Symbol = "CB22DA24-E317-11DF-B822-12313F0024A2";

        private readonly string folder = Path.Combine(Path.GetTempPath(), "afs-" + Guid.NewGuid().ToString("N"));
        private readonly StandInServer server;
        private readonly VaultClient client;
        private readonly AfsComponentService service;

        public AfsComponentServiceTests()
        {
            server = new StandInServer(0, Path.Combine(folder, "imports"));
            server.Start();
            // The session id is read through a lambda, so the value current at each call is used.
            client = new VaultClient(server.Address + "/vault/vault.asmx", () => server.SessionId);
            service = new AfsComponentService(this);
            // L1's TextColor text FF0000 is read by the service as the number 0xFF0000.
            server.AddVaultObject(Object("ALU_LifeCycleState", "L1", ("HRID", "Released"), ("TextColor", "FF0000")));
        }

        public string GetMelnotroAllUserApplicationData() => folder;

        public void Dispose()
        {
            server.Dispose();
            Directory.Delete(folder, true);
        }

        [Fact]
        public async Task A_components_details_list_its_footprints_by_link_index_and_its_symbol_with_their_files()
        {
            // R1 is the component, F1 and F2 are footprints and S1 is a symbol, all linked to R1
            // below.
            AddRevision("R1", Component, "RES-10K");
            AddRevision("F1", Footprint, "R0805");
            AddRevision("F2", Footprint, "R0603");
            AddRevision("S1", Symbol, "Res/Sym");
            // The link data is JSON. FootprintIndex sets the order, so F2 with index 1 comes
            // before F1 with index 2; the symbol link's null data leaves the Data element out.
            AddLink("R1", "F1", "{\"Footprint\":{\"FootprintIndex\":2,\"PinMapAsString\":\"1=1\"}}");
            AddLink("R1", "F2", "{\"Footprint\":{\"FootprintIndex\":1,\"IsDefaultFootprint\":true}}");
            AddLink("R1", "S1", null);
            // The stored path holds the symbol revision's comment Res/Sym with its slash
            // percent-encoded as %2F.
            server.AddRevisionFile("S1", "Released/Res%2FSym.SchLib", "symbol");

            var details = await service.GetRevisionDetailsAsync(client, "R1");
            // FilePath is a lazily run task that fetches the file. Awaiting it again through a
            // second details read gives the same path while the server counts one download, so the
            // second read is served from the revision file cache.
            var symbolFile = await details.Symbols.Single().FilePath.Value;
            var again = await (await service.GetRevisionDetailsAsync(client, "R1")).Symbols.Single().FilePath.Value;

            Assert.Equal("Released", details.RevisionInfo.LifeCycleStateHrid);
            Assert.Equal(0xFF0000u, details.RevisionInfo.LifeCycleStateColor);
            Assert.Equal(new[] { "F2", "F1" }, details.Footprints.Select(f => f.Guid));
            Assert.True(details.Footprints[0].IsDefault);
            Assert.Equal("1=1", details.Footprints[1].PinMap);
            Assert.Equal("symbol", File.ReadAllText(symbolFile));
            Assert.Equal(symbolFile, again);
            Assert.Equal(1, server.Downloads);
            Assert.True(service.IsRevisionFileCacheExists(client.Guid, "S1"));
            // An unknown revision gives details with an empty symbol list rather than null or an
            // exception.
            Assert.Empty((await service.GetRevisionDetailsAsync(client, "NONE")).Symbols);
        }

        [Fact]
        public async Task Placement_takes_the_nearest_folder_up_whose_visibility_flag_is_exactly_True()
        {
            // Only TOP's flag is exactly True: MID's lower-case true does not count and LEAF has
            // none, so the search from LEAF climbs past MID to TOP. ALONE has no flag and no
            // parent, giving null.
            server.AddVaultObject(Folder("TOP", null, "True"));
            server.AddVaultObject(Folder("MID", "TOP", "true"));
            server.AddVaultObject(Folder("LEAF", "MID", null));
            server.AddVaultObject(Folder("ALONE", null, null));

            Assert.Equal("TOP", (await service.GetFolderForPlacementAsync(client, "LEAF")).GUID);
            Assert.Null(await service.GetFolderForPlacementAsync(client, "ALONE"));
        }

        [Fact]
        public void A_lifecycle_state_gives_its_name_and_colour_and_an_unknown_one_unknown()
        {
            // L2 is not in the vault, and the service returns unknown with colour 0 instead of
            // throwing.
            var known = service.GetLifeCycleInfo(client, "L1");
            var unknown = service.GetLifeCycleInfo(client, "L2");

            Assert.Equal(("Released", 0xFF0000u), (known.Hrid, known.Color));
            Assert.Equal(("unknown", 0u), (unknown.Hrid, unknown.Color));
        }

        [Fact]
        public async Task A_template_whose_component_type_has_no_default_value_is_still_read()
        {
            // The template file holds one component type with no fields. The name comes from the
            // revision comment, and the type guid stays null.
            server.AddRevisionFile("T1", "Released/Tmpl.cmpt", "{\"ComponentTypes\":[{}]}");

            var template = (await service.GetComponentTemplatesInfoAsync(client, new[] { new ALU_ItemRevision { GUID = "T1", Comment = "Tmpl" } })).Single();

            Assert.Equal("Tmpl", template.Name);
            Assert.Null(template.ComponentTypeGuid);
        }

        /// <summary>
        /// Every revision points to lifecycle L1 and gets an HRID of its guid plus -1.
        /// </summary>
        private void AddRevision(string guid, string contentType, string comment) =>
            server.AddVaultObject(Object("ALU_ItemRevision", guid, ("ItemGUID", "I-" + guid), ("ContentTypeGUID", contentType),
                ("LifeCycleStateGUID", "L1"), ("Comment", comment), ("HRID", guid + "-1")));

        private void AddLink(string parent, string child, string data) =>
            server.AddVaultObject(Object("ALU_ItemRevisionLink", parent + child, ("ParentItemRevisionGUID", parent),
                ("ChildItemRevisionGUID", child), ("Data", data)));

        /// <summary>
        /// The visibility parameter is added only when a value is given, so null builds a folder
        /// with no flag at all, unlike a flag holding some other text.
        /// </summary>
        private static XElement Folder(string guid, string parent, string visibility)
        {
            var folder = Object("ALU_Folder", guid, ("ParentFolderGUID", parent));
            if (visibility != null)
                folder.Add(new XElement("FolderParameters", Object("ALU_FolderParameter", guid + "P",
                    ("HRID", "ConfigureVisibilityOnAdd"), ("DefaultValue", visibility))));
            return folder;
        }

        /// <summary>
        /// Fields whose value is null are left out rather than written as empty elements, so the
        /// service sees them as absent.
        /// </summary>
        private static XElement Object(string kind, string guid, params (string Name, string Value)[] fields) =>
            new XElement(kind, new XElement("GUID", guid), fields.Where(f => f.Value != null).Select(f => new XElement(f.Name, f.Value)));
    }
}
