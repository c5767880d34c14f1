/*
 * Tests PartCatalog2 and PartChoicesClient as the host creates them, by assembly path and type
 * name through IDotNetTools, against a RestServer whose handler returns canned JSON. The host's
 * global hooks are swapped through reflection and restored in Dispose: DotNetHelpers' lazy helper
 * factory, EDP.Utils' server manager, DXP.GlobalVars.Client and Json.NET's DefaultSettings.
 * Catalog wires the server manager to a vault that answers the batch-methods feature query. It
 * then sets the session and the service URL, and the tests call the Internal_ methods and inspect
 * both the results and the requests the server recorded. A last test runs the real host process
 * and expects it to stop at the native helper factory.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using Basic;
using Melnotro.DotNetSupport;
using Melnotro.Stubs.RestServer;
using Melnotro.Tests.EdpUI;
using Newtonsoft.Json.Linq;
using PartCatalog;
using PartCatalogInterface2;
using RT_Catalog2;
using RT_DotNetHelperFactory;
using Rt_EDMS;
using Xunit;

namespace Melnotro.Tests.PartCatalogInterface2
{
    /// <summary>
    /// Part 293: the part catalog service and the part choices client that the host creates by name
    /// (PartCatalog2Entry) and calls through dispatch, against the local stand-in service: part
    /// choices of items, part sources and their kinds, components' dynamic data, upserted choices.
    /// </summary>
    public class PartCatalog2Tests : IDisposable
    {
        /// <summary>
        /// The two private static fields below are looked up with these flags.
        /// </summary>
        private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Static;
        /// <summary>
        /// Replaced in the constructor and put back in Dispose, so the host's factory is restored
        /// for other tests.
        /// </summary>
        private static readonly FieldInfo HelperFactory = typeof(DotNetHelpers).GetField("LazyFactory", Hidden);
        /// <summary>
        /// Set by every Catalog call and cleared to null in Dispose.
        /// </summary>
        private static readonly FieldInfo ServerManager = typeof(EDP.Utils).GetField("dxpServerManager", Hidden);
        /// <summary>
        /// The private instance field that the fake helper factory reads when asked for an existing
        /// list's helper.
        /// </summary>
        private static readonly FieldInfo ListAdapter = typeof(EDP.InterfaceList).GetField("adapter", BindingFlags.NonPublic | BindingFlags.Instance);
        /// <summary>
        /// Captured in the field initializer, before the constructor overwrites the factory, so
        /// Dispose can restore it.
        /// </summary>
        private readonly object originalFactory = HelperFactory.GetValue(null);
        private readonly Func<Newtonsoft.Json.JsonSerializerSettings> savedDefaults = Newtonsoft.Json.JsonConvert.DefaultSettings;

        public PartCatalog2Tests()
        {
            // The host's list helpers: a new list gets a managed adapter, a list is read through its own.
            var factory = HostFake<IDotNetHelperFactory>.Of((m, a) => a.Length == 0 ? new DXP.InterfaceList<object>() : ListAdapter.GetValue(a[0]));
            // Wrapped in a Lazy because the field holds a Lazy<IDotNetHelperFactory>, and the
            // catalog reads the factory through it.
            HelperFactory.SetValue(null, new Lazy<IDotNetHelperFactory>(() => factory));
            // Null settings keep global Json.NET defaults set elsewhere from changing how request
            // and response bodies are read.
            Newtonsoft.Json.JsonConvert.DefaultSettings = null;
        }

        public void Dispose()
        {
            HelperFactory.SetValue(null, originalFactory);
            // The server manager and GlobalVars.Client are cleared rather than restored, so they
            // are null after each test.
            ServerManager.SetValue(null, null);
            DXP.GlobalVars.Client = null;
            Newtonsoft.Json.JsonConvert.DefaultSettings = savedDefaults;
        }

        private static IPartCatalog2Entry Entry()
        {
            // The same create-by-name path the host uses: the tools load the assembly file and
            // return an ObjectHandle, which is unwrapped to the entry.
            DotNetToolsConstructor.CreateDotNetTools(out var tools);
            return (IPartCatalog2Entry)((ObjectHandle)((IDotNetTools)tools).CreateObject(typeof(PartCatalog2Entry).Assembly.Location, "PartCatalogInterface2.PartCatalog2Entry")).Unwrap();
        }

        private static PartCatalog2 Catalog(RestServer server, bool batchMethods)
        {
            // The vault answers true only to IsFeatureSupported("PartCatalog2BatchMethods") and
            // only when batchMethods is set. Every other call on it gets false.
            var vault = HostFake<IEDMS_Vault>.Of((m, a) => m == "IsFeatureSupported" && (string)a[0] == "PartCatalog2BatchMethods" && batchMethods);
            // The server manager returns that vault for any call.
            ServerManager.SetValue(null, HostFake<IEDMS_DXPServerManager>.Of((m, a) => vault));
            // Cast to the concrete PartCatalog2 so the Internal_ methods can be called.
            var catalog = (PartCatalog2)Entry().CreatePartCatalog2(null);
            catalog.SetSessionID("S1");
            // Request paths begin with this base and end in the route names the handlers match
            // with EndsWith.
            catalog.SetServiceURL(server.BaseUrl + "api");
            return catalog;
        }

        /// <summary>
        /// A 200 response with the given JSON body.
        /// </summary>
        private static StubResponse Json(string body) => new StubResponse(200, body);

        [Fact]
        public void Part_choices_of_several_items_come_in_one_request_named_after_their_active_part_source()
        {
            // /PartSources lists PS1 (active, type 1) and PS2 (inactive, type 2). Any other path
            // returns choice G1 on PS1 with Rank 2, and choice G2 on PS2 with Type 3.
            using var server = new RestServer(r => r.PathAndQuery.EndsWith("/PartSources")
                ? Json("[{\"Guid\":\"PS1\",\"Name\":\"Cloud\",\"IsActive\":true,\"PartSourceType\":1},{\"Guid\":\"PS2\",\"Name\":\"Old\",\"IsActive\":false,\"PartSourceType\":2}]")
                : Json("[{\"Guid\":\"G1\",\"ComponentGuid\":\"C1\",\"PartSourceGuid\":\"PS1\",\"PartId\":\"P1\",\"Mpn\":\"M1\",\"Rank\":2},{\"Guid\":\"G2\",\"ComponentGuid\":\"C2\",\"PartSourceGuid\":\"PS2\",\"Mpn\":\"M2\",\"Type\":3}]"));

            // The items are given as one pipe-separated string. With batch methods on, they are
            // fetched in a single getByComponents request.
            var result = (PartChoice2ListResult)Catalog(server, true).Internal_GetPartChoiceListByItems("C1|C2");

            Assert.True(result.GetIsSuccess(), result.GetErrorMessage());
            var choices = result.GetPartChoiceList();
            Assert.Equal(2, choices.GetCount());
            var first = choices.GetPartChoice(0);
            // G1 takes the name of its active source PS1, type 1, action acUpdate and its Rank of
            // 2.
            Assert.Equal(("Cloud", 1, TActionPartChoice.acUpdate, 2), (first.GetPartSourceName(), first.GetPartChoiceType(), first.GetAction(), ((IPartChoice4)first).GetRank()));
            // G2's source PS2 is inactive, so the name comes out as "ODBC". Its type 3 is the
            // choice's own Type, not PS2's type 2.
            Assert.Equal(("ODBC", 3), (choices.GetPartChoice(1).GetPartSourceName(), choices.GetPartChoice(1).GetPartChoiceType()));
            var request = server.Requests.Single(r => r.PathAndQuery.EndsWith("/PartChoices/getByComponents"));
            // The pipe string is split into a JSON array of component guids.
            Assert.Equal(new[] { "C1", "C2" }, JObject.Parse(request.Body)["ComponentGuids"].Select(g => (string)g));
            // The session ID goes into the Authorization header after the "AFSSessionID " scheme.
            Assert.Equal("AFSSessionID S1", request.Header("Authorization"));

            // Every request on this server fails with status 500.
            using var failing = new RestServer(r => new StubResponse(500, "{}"));
            // Batch methods are off here, so the other fetch path's failure is covered. It yields
            // an unsuccessful result with an empty list instead of throwing.
            var failed = (PartChoice2ListResult)Catalog(failing, false).Internal_GetPartChoiceListByItems("C1|C2");
            Assert.False(failed.GetIsSuccess());
            Assert.Equal(0, failed.GetPartChoiceList().GetCount());
        }

        [Fact]
        public void Part_sources_take_their_options_data_and_direct_RS_sources_their_kind_from_the_key_field()
        {
            // The sources are A (type 1), U (type 0) and R1 to R3 (type 4). The options data gives
            // R1 "keyField":1, R2 "KeyField":2 and A the plain text "x", while U and R3 have none.
            using var server = new RestServer(r => r.PathAndQuery.EndsWith("/PartSources")
                ? Json("[{\"Guid\":\"A\",\"Name\":\"Cloud\",\"IsActive\":true,\"PartSourceType\":1},{\"Guid\":\"U\",\"IsActive\":true,\"PartSourceType\":0}," +
                       "{\"Guid\":\"R1\",\"IsActive\":true,\"PartSourceType\":4},{\"Guid\":\"R2\",\"IsActive\":true,\"PartSourceType\":4},{\"Guid\":\"R3\",\"IsActive\":true,\"PartSourceType\":4}]")
                : Json("[{\"PartSourceGuid\":\"R1\",\"Data\":\"{\\\"keyField\\\":1,\\\"a\\\":0}\"},{\"PartSourceGuid\":\"R2\",\"Data\":\"{\\\"KeyField\\\":2,\\\"a\\\":0}\"},{\"PartSourceGuid\":\"A\",\"Data\":\"x\"}]"));

            var result = (PartSourceListResult)Catalog(server, false).Internal_GetPartSourceList();

            Assert.True(result.GetIsSuccess());
            var sources = Enumerable.Range(0, result.GetPartSourceList().GetCount()).Select(i => (PartSourceData)result.GetPartSourceList().Get(i)).ToList();
            // Traced: A keeps 1, U is unknown, R1 with key field 1 becomes rs_pro, R2 with key
            // field 2 (capitalized key) becomes rs, and R3 without data stays unknown.
            Assert.Equal(new[] { 1, (int)TPartSourceType.unknown, (int)TPartSourceType.rs_pro, (int)TPartSourceType.rs, (int)TPartSourceType.unknown },
                sources.Select(s => s.GetPartSourceType()));
            // A sources's data is its raw options text, U with no entry gets an empty string, and
            // R1 keeps its JSON as the original text.
            Assert.Equal(new[] { "x", "", "{\"keyField\":1,\"a\":0}" }, sources.Take(3).Select(s => s.GetData()));
        }

        [Fact]
        public void Dynamic_data_has_an_entry_per_supplier_part_with_the_manufacturer_parts_parameters()
        {
            // One component C1 with two manufacturer parts. M1 has one parameter and two supplier
            // parts, S-1 with one price break and S-2. M2 has nothing.
            using var server = new RestServer(r => Json("[{\"ComponentGuid\":\"C1\",\"ManufacturerParts\":[" +
                "{\"Mpn\":\"M1\",\"Parameters\":[{\"Name\":\"R\",\"Value\":\"10k\",\"ParamUnit\":\"Ohm\"}],\"SupplierParts\":[{\"Sku\":\"S-1\",\"PriceItems\":[{\"BreakQuantity\":10,\"Price\":0.5}]},{\"Sku\":\"S-2\"}]}," +
                "{\"Mpn\":\"M2\"}]}]"));
            // A parameter set that reports only ddpAll as included.
            var all = HostFake<DXP.ITransportSet>.Of((m, a) => (int)a[0] == (int)Melnotro.Dxp.Interging.Data.Base.TDynamicDataParameter.ddpAll);

            var result = (ComponentDynamicDataListAsyncResult)Catalog(server, false).Internal_GetComponentDynamicDataListAsync("C1", all, true, null);

            Assert.True(result.GetIsSuccess() && result.GetIsCompleted());
            var entries = (ComponentDynamicDataList)result.GetComponentDynamicDataList();
            // Two entries, one per supplier part of M1, because M2 has no supplier part and so
            // adds none.
            Assert.Equal(2, entries.GetCount());
            var first = (ComponentDynamicData)entries.Get(0);
            // The parameters come back as an EDP.InterfaceList and are read by index.
            var parameter = (PartParameter)((EDP.InterfaceList)first.GetPartChoice().GetParameters()).Get(0);
            Assert.Equal(("M1", "C1", "10k", "Ohm"), (first.GetPartChoice().GetMPN(), first.GetPartChoice().GetItemGUID(), parameter.GetValue(), parameter.GetUnit()));
            var supplier = (SupplierComponent3)((EDP.InterfaceList)first.GetSupplierComponentList()).Get(0);
            Assert.Equal(("S-1", 0.5), (supplier.GetSKU(), ((PriceItem)supplier.GetPriceItemList().Get(0)).GetPrice()));
            Assert.Equal("S-2", ((SupplierComponent3)((EDP.InterfaceList)((ComponentDynamicData)entries.Get(1)).GetSupplierComponentList()).Get(0)).GetSKU());
            // The whole call made exactly one request.
            var request = JObject.Parse(server.Requests.Single().Body);
            Assert.Equal(new[] { "C1" }, request["ComponentGuids"].Select(g => (string)g));
            // The options sent include IncludeSupplierPrices.
            Assert.Contains("IncludeSupplierPrices", request["Options"].Select(o => (string)o));
        }

        [Fact]
        public void Upserted_choices_go_in_messages_of_whole_components_of_at_most_a_hundred_changes()
        {
            // Every internal option the client looks up through GlobalVars.Client reads as false.
            DXP.GlobalVars.Client = HostFake<RT_ClientServerInterface.IClient>.Of((m, a) => HostFake<RT_ClientServerInterface.IInternalOptions>.Of((m2, a2) => false));
            // Every upsert succeeds with an empty 200 response.
            using var server = new RestServer(r => new StubResponse(200, null));
            var client = (PartChoicesClient)Entry().CreatePartChoicesClient(null);
            client.SetSessionID("S1");
            client.SetServiceURL(server.BaseUrl + "api");
            var choices = new PartChoice2List();
            // 60 + 30 + 20 = 110 choices. The first choice of each component is acCreate and the
            // rest are acUpdate.
            foreach (var (component, count) in new[] { ("C1", 60), ("C2", 30), ("C3", 20) })
            {
                for (int i = 0; i < count; i++)
                    choices.Add(new PartChoice4("G", component, "Cloud", "PS1", "P", "M", "Acme", "", 1, 1, i == 0 ? TActionPartChoice.acCreate : TActionPartChoice.acUpdate));
            }

            var result = (PartChoicesClientResult)client.Internal_UpsertPartChoiceList(choices);

            Assert.True(result.GetIsSuccess(), result.GetErrorMessage());
            // Messages are ordered by size, largest first, so the assertions do not depend on the
            // order in which they were sent.
            var messages = server.Requests.Select(r => JObject.Parse(r.Body)["PartChoiceChanges"]).OrderByDescending(c => c.Count()).ToList();
            // C1 and C2 together make 90, which fits within 100. Adding C3 would make 110, so C3's
            // 20 changes go in a second message, and no component is split between messages.
            Assert.Equal(new[] { 90, 20 }, messages.Select(c => c.Count()));
            Assert.Equal(new[] { "C1", "C2" }, messages[0].Select(c => (string)c["PartChoice"]["ComponentGuid"]).Distinct());
            // In the first message acCreate comes first and is sent as 1, and acUpdate is sent as
            // 3.
            Assert.Equal(new[] { 1, 3 }, messages[0].Select(c => (int)c["Action"]).Distinct());
            // The constructed choice's rank is sent inside each change's PartChoice.
            Assert.Equal(1, (int)messages[0][0]["PartChoice"]["Rank"]);
        }
    
        // The host creates the entry by name and asks its catalog for part choices: the result list is made by the host's
        // native helper factory, which the catalog reaches through the host process's exports (kernel32), not here.
        [Fact]
        public void The_hosts_part_choices_stop_at_its_native_helper_factory()
        {
            var (code, output) = HostTests.HostRun.Run("--create", "PartCatalogInterface2.PartCatalog2Entry",
                System.IO.Path.Combine(HostTests.HostRun.OutputFolder, "PartCatalogInterface2.dll"), "CreatePartCatalog2=Items=C1,C2");

            // Exit code 3 goes with the host's "failed" line, as in the GeneratePatterns host
            // test.
            Assert.Equal(3, code);
            Assert.Contains("Host: PartCatalogInterface2.PartCatalog2Entry.CreatePartCatalog2 failed: EntryPointNotFoundException: GetProcAddress", output);
        }
    }
}
