/*
 * Starts a local parts-data server on a free port with a temporary data directory and fills it
 * with a small dataset. The category tree is Passives (1) over Resistors (10) and Capacitors (11).
 * Three parts all match "0603". Part 101 has two alternatives: 102 at confidence 40 and 103 at 5.
 * The provider under test is a subclass whose search manager talks to that server through a client
 * with the server's credentials. Dispose stops the server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ComponentSyncServer;
using Melnotro.Alnevio;
using Melnotro.Edp.PartSource.Melnotro.Preferences;
using Melnotro.Edp.PartSource.Melnotro.SearchManager;
using Melnotro.Edp.SupplyChain.MelreRen;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Alternatives;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Search;
using Xunit;

namespace Melnotro.Tests.SupplyChainMelreRen
{
    /// <summary>
    /// Part 241's part provider over the parts data service (the server stand-in): faceted search
    /// with its category counts and within the categories chosen; alternatives of at least the
    /// confidence asked; the category tree, loaded once.
    /// </summary>
    public class AlnevioPartProviderTests : IDisposable
    {
        private readonly StandInServer server = new StandInServer(0, Path.Combine(Path.GetTempPath(), "partsdata-" + Guid.NewGuid().ToString("N")));
        private readonly Provider provider;

        /// <summary>
        /// The only change is the constructor, which builds the search manager from the given
        /// client and the default preference.
        /// </summary>
        private class Provider : AlnevioPartProvider
        {
            public Provider(IAlnevioClient client)
            {
                Manager = new AlnevioSearchManager(client, AlnevioPreference.GetDefaultPreference);
            }
        }

        public AlnevioPartProviderTests()
        {
            server.Start();
            server.AddPartsDataCategory(1, "Passives");
            server.AddPartsDataCategory(10, "Resistors", 1);
            server.AddPartsDataCategory(11, "Capacitors", 1);
            server.AddPartsDataComponent(101, "Yageo", "RC0603FR-0710KL", "RES 10K OHM 1% 1/10W 0603", 10);
            server.AddPartsDataComponent(102, "Yageo", "RC0603FR-071KL", "RES 1K OHM 1% 1/10W 0603", 10);
            server.AddPartsDataComponent(103, "Murata", "GRM188R71C104KA01D", "CAP CER 0.1UF 16V X7R 0603", 11);
            server.AddPartsDataAlternative(101, 102, 40);
            server.AddPartsDataAlternative(101, 103, 5);
            // The client points at the server's parts-data address and uses the credentials the
            // server accepts.
            provider = new Provider(new AlnevioClient(new Uri(server.PartsDataAddress), StandInServer.UserName, StandInServer.Password));
        }

        public void Dispose() => server.Dispose();

        [Fact]
        public void FacetedSearchCountsTheCategoriesAndKeepsToTheChosenOnes()
        {
            // With no categories chosen, all three parts are found. Counts come keyed by the
            // category id as a string: two resistors and one capacitor.
            var all = (FacetedSearchResult)provider.Search(new FacetedSearchRequest { SearchData = "0603", Options = new HashSet<string>() });
            // Choosing category 10 keeps only the two resistors, in the order shown.
            var resistors = provider.Search(new FacetedSearchRequest { SearchData = "0603", Categories = new[] { 10 }, Options = new HashSet<string>() });

            Assert.Equal(3, all.TotalFound);
            Assert.Equal(2, all.CategoriesCounts["10"]);
            Assert.Equal(1, all.CategoriesCounts["11"]);
            Assert.Equal(new[] { "RC0603FR-0710KL", "RC0603FR-071KL" }, resistors.ManufacturerParts.Select(p => p.PartNumber));
        }

        [Fact]
        public void AlternativesBelowTheConfidenceAskedAreLeftOut()
        {
            var request = AlternativesRequest.Create(AlnevioPartProvider.ProviderInfo, "101", 10);
            // With no threshold set, both alternatives come back, including the one at confidence
            // 5.
            Assert.Equal(new[] { "102", "103" }, provider.GetAlternatives(request).Parts.Select(p => p.Id));

            // The threshold is a string. "10" keeps the confidence-40 alternative and drops the
            // one at 5.
            request.ConfidenceRateThreshold = "10";
            Assert.Equal(40, provider.GetAlternatives(request).Parts.Single().ConfidenceRate);
        }

        [Fact]
        public void CategoriesAreLoadedOnceAsATree()
        {
            var tree = provider.GetCategories();

            // The second call returns the same instance, so the tree is built on the first call
            // and reused after that.
            Assert.Same(tree, provider.GetCategories());
            Assert.Equal("Passives", tree.RootItems.Single().Name);
            Assert.Equal(new[] { "Resistors", "Capacitors" }, tree.RootItems.Single().Children.Select(c => c.Name));
            // Items is indexed by category id. Capacitors' parent is the very root node object,
            // not a copy.
            Assert.Same(tree.RootItems.Single(), tree.Items[11].Parent);
        }
    }
}
