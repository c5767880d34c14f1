/*
 * Fills a StandInServer with four item revisions, then sends the same condition three times
 * through VaultClient, paging by PageSize and Offset. SearchConditionBuilder collects the
 * condition, and VaultServiceRuleProcessor writes it when Done is called. Done also rejects kinds
 * of rule the processor cannot write.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ComponentSyncServer;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.Search;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using Xunit;

namespace Melnotro.Tests.SdkDxpAppServer
{
    /// <summary>
    /// The vault's search (what part 063's vault search source sends): conditions collected by the
    /// condition builder, written by the vault rule processor, searched on the server stand-in.
    /// </summary>
    public class VaultSearchTests : IDisposable
    {
        /// <summary>
        /// Port 0 and a fresh temp folder for each test instance; the constructor starts the server
        /// and Dispose disposes it after each test.
        /// </summary>
        private readonly StandInServer server = new StandInServer(0, Path.Combine(Path.GetTempPath(), "vault-search-" + Guid.NewGuid().ToString("N")));

        public VaultSearchTests() => server.Start();

        public void Dispose() => server.Dispose();

        [Fact]
        public void A_search_finds_the_revisions_its_terms_and_wildcards_select_one_page_at_a_time()
        {
            // C1's comment does not match res-* and R3 is excluded by its type, so only R1 and R2
            // remain.
            foreach (var (guid, comment, type) in new[] { ("R1", "RES-10K", "Resistor"), ("R2", "RES-4K7", "Resistor"), ("C1", "CAP-10N", "Capacitor"), ("R3", "RES-1M", "Obsolete") })
                server.AddVaultObject(new XElement("ALU_ItemRevision", new XElement("GUID", guid), new XElement("HRID", guid + "-1"),
                    new XElement("Comment", comment), new XElement("ComponentType", type)));
            var client = new VaultClient(server.Address + "/vault/vault.asmx", () => server.SessionId);
            // Matching ignores case here: "res-*" selects the RES- comments and "obsolete"
            // excludes the Obsolete type.
            var condition = new SearchConditionBuilder()
                .Must.MatchWildcard("comment", "res-*")
                .MustNot.MatchStrict("ComponentType", "obsolete")
                .Done(new VaultServiceRuleProcessor());

            var first = client.ALU_RawSearchVault(new ALU_RawSearchParams { Condition = condition, PageSize = 1 });
            // Offset 1 with page size 1 returns the second hit.
            var second = client.ALU_RawSearchVault(new ALU_RawSearchParams { Condition = condition, PageSize = 1, Offset = 1 });
            var all = client.ALU_RawSearchVault(new ALU_RawSearchParams { Condition = condition });

            Assert.Equal("R1", first.SearchItems.Single().GUID);
            Assert.Equal("R2", second.SearchItems.Single().GUID);
            Assert.Equal(new[] { "R1", "R2" }, all.SearchItems.Select(i => i.GUID));
            Assert.Contains("Comment=RES-4K7", all.SearchItems[1].Parameters);
            Assert.Equal("RES-4K7", ((ALU_SearchItem)all.SearchItems[1]).TypedParameters.Single(p => p.ParamName == "Comment").ParamValue);
            // The processor cannot express a range, so Done throws.
            Assert.Throws<NotSupportedException>(() => new SearchConditionBuilder().Must.MatchRange("Resistance", 1, 2).Done(new VaultServiceRuleProcessor()));
        }
    }
}
