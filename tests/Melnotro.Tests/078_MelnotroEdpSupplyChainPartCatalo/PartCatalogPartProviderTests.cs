/*
 * Drives a PartCatalogPartProvider for vault V-1 over a proxy catalog client and checks the search
 * requests it sends and how it folds the answers. The proxy records every PartSearchRequest in
 * requests, so the facts can assert both what was asked and what came back. The constructor sets
 * the global host client and points Config at a vaults manager that returns the same vault for any
 * id. Dispose clears the client only.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Edp.SupplyChain.Afs;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Search;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartSearch;
using Melnotro.Tests.GalroZo;
using Xunit;
using CatalogClient = Melnotro.Edp.SupplyChain.Afs.Wrappers.IPartCatalogClient;
using CatalogPart = Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData.ManufacturerPart;
using Provider = Melnotro.Edp.SupplyChain.PartCatalogPartProvider.PartCatalogPartProvider;

namespace Melnotro.Tests.PartCatalogPartProvider
{
    /// <summary>
    /// Part 078, the part provider over a vault's part catalog: its searches as the catalog gets
    /// them (ODBC parts only, the manufacturer as an option, the filters) and the answers it keeps.
    /// </summary>
    [Collection("Supply chain vaults")]
    public class PartCatalogPartProviderTests : IDisposable
    {
        /// <summary>
        /// Also used as the source GUID of the first search answer, so that answer counts as coming
        /// from this provider's own source.
        /// </summary>
        private const string VaultGuid = "V-1";
        private readonly List<PartSearchRequest> requests = new List<PartSearchRequest>();
        private readonly Provider provider;

        public PartCatalogPartProviderTests()
        {
            DXP.GlobalVars.Client = new Host.HostClient(TextWriter.Null, null, new Dictionary<string, string>());
            // Part choices give one MPN, RC0603. The MPN search answers from V-1 (total 2, parts A
            // and B) and from OTHER (total 5, part B). The keyword search gives two good answers
            // and one error.
            var client = HostObject.Of<CatalogClient>(new Dictionary<string, Func<object[], object>>
            {
                ["GetPartChoicesInfo"] = a => new List<PartChoice> { new PartChoice { ManufacturerName = "Yageo", Mpn = "RC0603" } },
                ["SearchPartByManufacturerPartNumber"] = a => Answer(a, Response(VaultGuid, 2, "A", "B"), Response("OTHER", 5, "B")),
                ["SearchPartByKeyword"] = a => Answer(a, Response(null, 3, "A"), Response(null, 4, "B"), new PartSearchResponse { ErrorMessage = "source down" }),
            });
            var vault = HostObject.Of<IVaultItem>(new Dictionary<string, Func<object[], object>> { ["get_PartCatalogClient"] = a => client });
            Config.Init(HostObject.Of<IVaultsManager>(new Dictionary<string, Func<object[], object>> { ["GetVault"] = a => vault }));
            provider = new Provider(VaultId.FromGuid(VaultGuid));
        }

        public void Dispose() => DXP.GlobalVars.Client = null;

        [Fact]
        public void A_part_asked_by_id_is_searched_by_its_choices_mpn_and_kept_by_id_from_this_source()
        {
            // A request whose provider info names source OTHER is answered empty before any
            // catalog search. The empty requests list proves it.
            Assert.Empty(provider.Get(PartsRequest.CreateFromId(new Melnotro.Edp.SupplyChain.Contracts.PartProviders.PartProviderInfo("ODBC", "OTHER", default), "B")).ManufacturerParts);
            Assert.Empty(requests);

            // Only B from this provider's own source is kept, and its total is 2, so OTHER's
            // answer with total 5 is ignored.
            var result = provider.Get(PartsRequest.CreateFromId(provider.ProviderInfo, "B"));

            Assert.Equal(new[] { "B" }, result.ManufacturerParts.Select(part => part.Id));
            Assert.Equal(2, result.TotalFound);
            // The search uses the MPN from the part choices, and the manufacturer from the same
            // choice goes in as an option.
            Assert.Equal("RC0603", requests.Single().SearchValue);
            Assert.Contains("ManufacturerName=Yageo", requests[0].Options);
            Assert.Contains("PartSourceType=2", requests[0].Options);
        }

        [Fact]
        public void A_keyword_search_serves_only_its_category_and_sums_the_sources_answers()
        {
            // A request limited to category 1 gives total 0 without reaching the catalog.
            Assert.Equal(0, provider.Search(new SearchRequest { SearchData = "10k", Size = 5, Categories = new[] { 1 } }).TotalFound);
            Assert.Empty(requests);

            var result = provider.Search(new SearchRequest { SearchData = "10k", Size = 5, Filters = new SearchFilters { InStock = true, RoHSCompliant = true } });

            // The total sums only the successful answers, 3 + 4 = 7. The failed answer's
            // ErrorMessage becomes the single partial exception.
            Assert.Equal(7, result.TotalFound);
            Assert.Equal(new[] { "A", "B" }, result.ManufacturerParts.Select(part => part.Id));
            Assert.Equal("source down", result.PartialExceptions.Single().Message);
            // InStock and RoHSCompliant map to the combined flag value, and the request Size of 5
            // becomes the page size.
            Assert.Equal(PartItemFilter.InStock | PartItemFilter.Rohs, requests.Single().Filter);
            Assert.Equal(5, requests[0].PageSize);
        }

        [Fact]
        public void The_callers_options_reach_the_catalog_with_the_providers_own()
        {
            var request = new SearchRequest { SearchData = "10k", Size = 5 };
            request.Options.Add("OnlyWithModels");

            provider.Search(request);

            // The caller's option is added next to the provider's own "PartSourceType=2", not in
            // place of it.
            Assert.Contains("OnlyWithModels", requests.Single().Options);
            Assert.Contains("PartSourceType=2", requests[0].Options);
        }

        /// <summary>
        /// Records the request the provider sent and returns the canned answers as a list.
        /// </summary>
        private object Answer(object[] args, params PartSearchResponse[] responses)
        {
            requests.Add((PartSearchRequest)args[0]);
            return responses.ToList();
        }

        /// <summary>
        /// A successful answer where every id becomes a catalog part with the same MPN and
        /// manufacturer, so parts differ only by id.
        /// </summary>
        private static PartSearchResponse Response(string source, int total, params string[] ids) => new PartSearchResponse
        {
            IsSuccess = true,
            PartSourceGuid = source,
            TotalNumber = total,
            ManufacturerParts = ids.Select(id => new CatalogPart { PartId = id, Mpn = "RC0603", ManufacturerName = "Yageo" }).ToList(),
        };
    }
}
