/*
 * Runs the part source against a local StandInServer on port 0 with its own temporary folder. The
 * server holds two components and two offers, and the client signs in with the server's user name
 * and password. The constructor builds a fresh server for each test and Dispose shuts it down, so
 * each test sees only the data added there. The tests cover keyword search with paging, lookup of
 * stored part choices, supplier part number search, suggestions and a refused sign-in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ComponentSyncServer;
using Melnotro.Alnevio;
using Melnotro.Edp.PartSource.Melnotro.PartSource;
using Melnotro.Edp.PartSource.Melnotro.PartSource.Helpers;
using Melnotro.Edp.PartSource.Melnotro.Preferences;
using PartSource.Interface.Data;
using PartSource.Interface.Preference;
using Xunit;

namespace Melnotro.Tests.PartSourceMelnotro
{
    /// <summary>
    /// Part 070's part source over the parts data service (the server stand-in): a keyword search
    /// with the offers of the user's suppliers, priced and stocked; parts found again for stored part
    /// choices by id and by part number; a supplier part number lookup; suggestions; a refused
    /// sign-in reported as an unsuccessful result.
    /// </summary>
    public class AlnevioPartSourceTests : IDisposable
    {
        /// <summary>
        /// Passed with each search so results include supplier parts, prices and stocks.
        /// </summary>
        private static readonly List<string> SupplierOptions = new List<string> { "IncludeSupplierParts", "IncludeSupplierPrices", "IncludeSupplierStocks" };
        /// <summary>
        /// A new GUID-named folder for each instance keeps server files of separate test runs
        /// apart.
        /// </summary>
        private readonly StandInServer server = new StandInServer(0, Path.Combine(Path.GetTempPath(), "partsdata-" + Guid.NewGuid().ToString("N")));
        private readonly AlnevioPartSource source;

        private class PreferenceManager : IPartSourcePreferenceManager
        {
            /// <summary>
            /// Returns the default preferences, which set the suppliers whose offers the source
            /// keeps.
            /// </summary>
            public object GetPreferences() => AlnevioPreference.GetDefaultPreference();
        }

        public AlnevioPartSourceTests()
        {
            server.Start();
            server.AddPartsDataComponent(101, "Yageo", "RC0603FR-0710KL", "RES 10K OHM 1% 1/10W 0603");
            server.AddPartsDataComponent(102, "Yageo", "RC0603FR-071KL", "RES 1K OHM 1% 1/10W 0603");
            // Digikey (1) is among the default suppliers, Lcsc (99) is not.
            server.AddPartsDataOffer(101, 1, "Digikey", "311-10.0KHRCT-ND", 5000, "US", 0.10m, "USD");
            server.AddPartsDataOffer(101, 99, "Lcsc", "C98220", 100, "CN", 0.01m, "CNY");
            source = Create(StandInServer.Password);
        }

        public void Dispose() => server.Dispose();

        /// <summary>
        /// Builds a source with its own client, so a test can sign in with another password without
        /// affecting the shared source.
        /// </summary>
        private AlnevioPartSource Create(string password) => new AlnevioPartSource(new PreferenceManager(), "part-source",
            new AlnevioClient(new Uri(server.PartsDataAddress), StandInServer.UserName, password));

        [Fact]
        public void KeywordSearchGivesThePartsWithTheOffersOfTheUsersSuppliers()
        {
            // The result reports offset 21 for the requested 20, and TotalNumber 1 for the one
            // matching component. Its single item carries supplier 1's offer, with one price break
            // at 0.10 USD.
            var result = source.SearchByKeyWord(new PartSearchRequest { SearchValue = "10k", Offset = 20, PageSize = 10, Options = SupplierOptions }).Single();

            Assert.True(result.IsSuccess, result.ErrorMessage);
            Assert.Equal(1, result.TotalNumber);
            Assert.Equal(21, result.Offset);
            var item = (AlnevioSupplierItem)result.PartItems.Single();
            Assert.Equal("RC0603FR-0710KL", item.ManufacturerPart.PartNumber);
            Assert.Equal("Digikey", item.SupplierPart.SupplierName);
            Assert.Equal(5000, item.SupplierPart.AvailableQuantity);
            Assert.Equal("USD", item.SupplierPart.Currency);
            Assert.Equal(0.10m, item.SupplierPart.PriceBreaks.Single().Price);
        }

        [Fact]
        public void StoredPartChoicesAreFoundAgainByIdOrByManufacturerPartNumber()
        {
            // Id 102 is found directly, and the part number and manufacturer match despite
            // differing case. Id 999 gives no entry at all, so the results keep request order
            // minus the miss.
            var byId = new PartChoiceIdentifier { PartId = "102" };
            var byMpn = new PartChoiceIdentifier { Mpn = "rc0603fr-0710kl", ManufacturerName = "YAGEO" };
            var unknown = new PartChoiceIdentifier { PartId = "999" };

            var results = source.GetPartItemsByIdentifiers(new[] { byId, byMpn, unknown }, new List<string>()).ToList();

            Assert.Equal(new[] { byId, byMpn }, results.Select(r => r.Identifier));
            Assert.Equal(new[] { "102", "101" }, results.Select(r => ((AlnevioSupplierItem)r.Result).ManufacturerPart.Id));
        }

        [Fact]
        public void SupplierPartNumberGivesThePartWithThatOffer()
        {
            // The supplier name is given in upper case and still matches supplier 1's offer.
            var request = new SupplierSearchRequest("DIGIKEY", new PartSearchRequest { SearchValue = "311-10.0KHRCT-ND", Options = SupplierOptions });

            var result = source.SearchBySupplierPartNumber(request).Single();

            var item = (AlnevioSupplierItem)result.PartItems.Single();
            Assert.Equal("101", item.ManufacturerPart.Id);
            Assert.Equal("311-10.0KHRCT-ND", item.SupplierPart.SupplierPartNumber);
            Assert.Equal(1, result.TotalNumber);
        }

        [Fact]
        public void SuggestionsNeedTwoCharacters()
        {
            // The prefix rc06 matches both part numbers despite the case difference; a
            // one-character prefix returns an empty list without an error.
            Assert.Equal(new[] { "RC0603FR-0710KL", "RC0603FR-071KL" }, source.GetPartNumberSuggestion("rc06").Select(s => s.ManufacturerPartNumber));
            Assert.Empty(source.GetPartNumberSuggestion("r"));
        }

        [Fact]
        public void RefusedSignInIsAnUnsuccessfulResult()
        {
            // A wrong password does not throw: the search still yields one result, marked
            // unsuccessful and carrying an error message.
            var result = Create("wrong").SearchByKeyWord(new PartSearchRequest { SearchValue = "10k", Options = SupplierOptions }).Single();

            Assert.False(result.IsSuccess);
            Assert.NotNull(result.ErrorMessage);
        }
    }
}
