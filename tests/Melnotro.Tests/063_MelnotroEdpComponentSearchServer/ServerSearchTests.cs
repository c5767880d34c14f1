/*
 * Runs searches against a StandInServer through SearchServerRestSearchSource. Each test gets a
 * fresh server, temporary folder and documents, built in the constructor and torn down in Dispose.
 * The constructor also sets two process-wide values: DXP.GlobalVars.Client, and the private static
 * dxpServerManager field of EDP.Utils through reflection. Dispose resets both to null, and other
 * tests that read them rely on that reset. Documents are added as flat field dictionaries whose
 * keys carry fixed suffixes, and lifecycle states are vault objects that say whether a state may
 * be used. The last test needs none of this setup and calls ElectronicUnitsProcessor on its own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using ComponentSyncServer;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto;
using Melnotro.Edp.ComponentSearch.ServerWrapper.Services;
using Melnotro.Edp.ComponentSearch.ServerWrapper.Services.SearchServiceRest;
using Melnotro.Edp.ComponentSearch.ServerWrapper.Utils;
using Melnotro.Edp.Search.Common.AFS;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Tests.EdpUI;
using RT_ClientServerInterface;
using RT_LoggerInterfaces;
using Rt_EDMS;
using Xunit;

namespace Melnotro.Tests.ComponentSearchServer
{
    /// <summary>
    /// Part 063's search of a server's components through its search service (the server
    /// stand-in): components found by keyword, without those whose lifecycle state may not be
    /// used, read back with their parameters; the category tree and parameter filters of the
    /// facets; and the electronic values a search text holds.
    /// </summary>
    public class ServerSearchTests : IDisposable
    {
        /// <summary>
        /// Suffixes appended to document field names. Document puts one on some fields and the
        /// other on the rest.
        /// </summary>
        private const string ParameterPostfix = "DD420E8DDD8B445E911A0601BB2B6D53";
        private const string TextPostfix = "C623975962814A5FAAD7FA1CD85DA0DB";
        /// <summary>
        /// The field is private and static, so it is reached through reflection, and SetValue with
        /// a null target writes the static value.
        /// </summary>
        private static readonly FieldInfo ServerManagerField = typeof(EDP.Utils).GetField("dxpServerManager", BindingFlags.NonPublic | BindingFlags.Static);

        /// <summary>
        /// A unique folder per test instance, deleted with all its contents in Dispose.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "search-" + Guid.NewGuid().ToString("N"));
        private readonly StandInServer server;
        private readonly SearchServerRestSearchSource source;

        public ServerSearchTests()
        {
            server = new StandInServer(0, Path.Combine(folder, "imports"));
            server.Start();
            // The client API answers only the application-data folder and the log manager, and
            // returns null for every other member.
            var api = HostFake<IClientAPI_Interface>.Of((m, a) => m == "SpecialFolder_MelnotroAllUserApplicationData" ? folder
                : m == "GetLogManager" ? HostFake<ILogManager>.Of((n, b) => null) : null);
            DXP.GlobalVars.Client = HostFake<IClient>.Of((m, a) => api);
            ServerManagerField.SetValue(null, HostFake<IEDMS_DXPServerManager>.Of((m, a) => null));
            // IsFeatureSupported is true only for RestSearchSupport. Every get_Is flag reads
            // false, and unlisted members return null.
            var connection = HostFake<IAfsConnectionInfo>.Of((m, a) => m switch
            {
                "get_ServerUrl" => server.Address + "/vault/vault.asmx",
                "get_SearchServiceUrl" => server.Address + "/search",
                "get_Id" => server.VaultGuid,
                "get_Name" => "Stand-in",
                "IsFeatureSupported" => (string)a[0] == "RestSearchSupport",
                "GetSessionIdAsync" => Task.FromResult(server.SessionId),
                _ => m.StartsWith("get_Is") ? false : (object)null,
            });
            // Zero background caching threads, and every other option reads false.
            var options = HostFake<Melnotro.Edp.ComponentSearch.Interfaces.IInternalOptions>.Of((m, a) => m == "get_BackgroundCachingThreads" ? 0 : (object)false);
            // The component service uses the same temporary folder that the client API reports.
            var details = new ServerRelatedDetails(new RequestRunner(), null, null, new AfsComponentService(new SpecialFolder(folder)));
            source = new SearchServerRestSearchSource(connection, null, details, options, null);

            // L1 may be used and L2 may not, so R3, which is in state L2, should never appear in
            // results.
            server.AddVaultObject(State("L1", true));
            server.AddVaultObject(State("L2", false));
            Document("R1", "RES 10K", "resistor 10k 0805", "L1", @"Resistors\Chip\", "10k");
            Document("R2", "RES 22K", "resistor 22k 0603", "L1", @"Resistors\Chip\", "22k");
            Document("R3", "RES 47K", "resistor 47k obsolete", "L2", @"Resistors\Chip\", "47k");
            Document("C1", "CAP 100N", "capacitor 100nF", "L1", @"Capacitors\", "100n");
        }

        /// <summary>
        /// Disposes the source before the server, then resets both process-wide values and deletes
        /// the folder.
        /// </summary>
        public void Dispose()
        {
            source.Dispose();
            server.Dispose();
            ServerManagerField.SetValue(null, null);
            DXP.GlobalVars.Client = null;
            Directory.Delete(folder, true);
        }

        [Fact]
        public async Task A_keyword_search_finds_the_servers_usable_components_with_their_parameters()
        {
            // A page size of 10 and an empty sort list.
            var request = new SearchRequest("resistor", null, 10, new FiltersToApply(null, null, true), false, new List<CustomColumnSortDescription>(), false, false);

            var page = await (await source.SearchAsync(request)).GetPageAsync(CancellationToken.None);

            // Results are ordered by name before the comparison, so the assertion does not depend
            // on the order the page returns.
            var found = page.Items.OrderBy(c => c.Name).ToList();
            // R3 also contains 'resistor' but its L2 state keeps it out, and C1 does not match.
            Assert.Equal(new[] { "RES 10K", "RES 22K" }, found.Select(c => c.Name));
            // Guid is the document Id with its 'r_' prefix removed: 'r_R1' gives R1.
            Assert.Equal("R1", found[0].Guid);
            Assert.Equal("10k", found[0].DisplayedParametersValuesByName["Value"]);
            // The component type is shown without its trailing backslash.
            Assert.Equal("Resistors\\Chip", found[0].DisplayedParametersValuesByName["Component Type"]);
            // The Server column is the connection's Name with ' vault' appended.
            Assert.Equal("Stand-in vault", found[0].DisplayedParametersValuesByName["Server"]);
        }

        [Fact]
        public async Task The_facets_give_the_category_tree_with_counts_and_the_parameters_values()
        {
            var filters = await source.GetAvailableFiltersByCategoriesAsync(null);

            var resistors = filters.Categories.Single(c => c.Value == "Resistors");
            var chip = Assert.Single(resistors.SubValues);
            // Chip counts only R1 and R2 because R3's unusable state keeps it out, and its Id is
            // the full path with the trailing backslash.
            Assert.Equal(("Chip", 2L, @"Resistors\Chip\"), (chip.Value, chip.ResultsCount, (string)chip.Id));
            Assert.Equal(2L, resistors.ResultsCount);
            // Value lists only the values of usable components, so 47k is absent. The values are
            // sorted here, so 100n comes before 10k.
            Assert.Equal(new[] { "100n", "10k", "22k" }, filters.FieldFilters["Value"].Values.Select(v => v.Value).OrderBy(v => v));
            // The Id field is not offered as a filter.
            Assert.False(filters.FieldFilters.ContainsKey("Id"));
        }

        [Fact]
        public void Electronic_values_are_taken_out_of_the_search_text_in_the_forms_they_are_written_in()
        {
            var text = "res 4k7 100 nF 0805";

            // The text is passed by ref and comes back with the electronic values removed.
            Assert.True(ElectronicUnitsProcessor.TryGetAllUnitVariants(ref text, null, out var variants));

            // Splitting on spaces drops the gaps that the removed values leave behind.
            Assert.Equal("res 0805", string.Join(" ", text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)));
            // 4k7 is rewritten as 4.7k, and '100 nF' yields 100n, 100nF and the spaced form. Each
            // value also gets a trailing-wildcard variant, and those variants are the only
            // non-strict ones.
            Assert.Equal(new[] { "4.7k", "4.7k*", "100n", "100nF", "100 nF", "100n*" }, variants.Select(v => v.Text));
            Assert.Equal(new[] { true, false, true, true, true, false }, variants.Select(v => v.IsStrict));
            var plain = "resistor 0805";
            // Text with no electronic value returns false.
            Assert.False(ElectronicUnitsProcessor.TryGetAllUnitVariants(ref plain, null, out _));
        }

        /// <summary>
        /// Builds one search document. Id is 'r_' plus the guid, HRID is the comment with hyphens
        /// for spaces plus '-1' ('RES 10K' gives 'RES-10K-1'), and ItemGUID is 'I' plus the guid.
        /// Every document gets ContentType Component and LatestRevision 1.
        /// </summary>
        private void Document(string guid, string comment, string text, string state, string componentType, string value) =>
            server.AddSearchDocument(new Dictionary<string, string>
            {
                ["Id"] = "r_" + guid,
                ["HRID"] = comment.Replace(' ', '-') + "-1",
                ["ItemGUID"] = "I" + guid,
                ["Comment" + TextPostfix] = comment,
                ["Text"] = text,
                ["ContentType" + ParameterPostfix] = "Component",
                ["LatestRevision" + ParameterPostfix] = "1",
                ["LifeCycleStateGUID" + TextPostfix] = state,
                ["ComponentType" + ParameterPostfix] = componentType,
                ["Value" + ParameterPostfix] = value,
            });

        /// <summary>
        /// A lifecycle state whose HRID repeats its GUID. IsApplicable is written as the text
        /// 'true' or 'false'.
        /// </summary>
        private static XElement State(string guid, bool applicable) =>
            new XElement("ALU_LifeCycleState", new XElement("GUID", guid), new XElement("HRID", guid), new XElement("IsApplicable", applicable ? "true" : "false"));

        /// <summary>
        /// Gives the component service the test's temporary folder as its application-data path.
        /// </summary>
        private sealed class SpecialFolder : ISpecialFolderProvider
        {
            private readonly string path;

            public SpecialFolder(string path) => this.path = path;

            public string GetMelnotroAllUserApplicationData() => path;
        }
    }
}
