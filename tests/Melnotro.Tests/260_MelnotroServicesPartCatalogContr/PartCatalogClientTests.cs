/*
 * Tests the part catalog client against an in-process RestServer that records every request and
 * answers each one with a StubResponse from a responder lambda. Each test builds a server and
 * points a PartCatalogClient at its BaseUrl. It then makes client calls and asserts two things:
 * what came back decoded, and the path, query, headers and bodies the server recorded. The
 * constructor and Dispose wrap every test by clearing Newtonsoft's process-wide DefaultSettings
 * and then restoring them, so enums travel as numbers. The last tests exercise contract helpers
 * directly: Endpoints.CombinePath, the extra-parameter status predicates and credential
 * validation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Rest.Http;
using Melnotro.Services.PartCatalog.Contracts;
using Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartSearch;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartSources;
using Melnotro.Stubs.RestServer;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Melnotro.Tests.PartCatalogContracts
{
    /// <summary>
    /// The part catalog client against the local stand-in service (stubs/RestServer), and the
    /// rules of its contracts.
    /// </summary>
    public class PartCatalogClientTests : IDisposable
    {
        // Part 273's BaseAPI sets process-wide JSON defaults (enums as text) once it is loaded; in the
        // program this client never shares a process with it, so its tests run without them.
        private readonly Func<Newtonsoft.Json.JsonSerializerSettings> savedDefaults = Newtonsoft.Json.JsonConvert.DefaultSettings;

        /// <summary>
        /// xUnit creates a new instance for each test, so this runs before every test. The field
        /// initializer has already captured the previous defaults, because initializers run before
        /// the constructor body.
        /// </summary>
        public PartCatalogClientTests() => Newtonsoft.Json.JsonConvert.DefaultSettings = null;

        /// <summary>
        /// Runs after each test and puts back whatever DefaultSettings held when this instance was
        /// created, even if that was null.
        /// </summary>
        public void Dispose() => Newtonsoft.Json.JsonConvert.DefaultSettings = savedDefaults;

        [Fact]
        public async Task A_keyword_search_sends_paging_filter_options_and_both_sessions()
        {
            // The responder ignores the request and always returns one source with one
            // manufacturer part, one supplier part and one price break of 0.5 at quantity 10.
            using var server = new RestServer(_ => new StubResponse(200,
                "[{\"PartSourceName\":\"Src\",\"TotalNumber\":1,\"IsSuccess\":true,\"ManufacturerParts\":[{\"Mpn\":\"RC0603\",\"SupplierParts\":[{\"Sku\":\"S-1\",\"PriceItems\":[{\"BreakQuantity\":10,\"Price\":0.5}]}]}]}]"));
            // The base address carries a "catalog/" segment, and the client appends its "v1.0/..."
            // route under it, giving "/catalog/v1.0/...".
            var client = new PartCatalogClient(server.BaseUrl + "catalog/");

            // The first argument ends up in the Authorization header and the second in
            // AFSGlobalSessionID.
            var result = await client.SearchPartByKeyWordAsync("S-1", "G-1",
                new PartSearchRequest { SearchValue = "res 10k", PageSize = 20, Offset = 40, Filter = PartItemFilter.InStock, Options = new[] { "a", "b" } },
                CancellationToken.None);

            // The nested Assert.Single checks that there is exactly one result holding exactly one
            // manufacturer part, and returns that part.
            var part = Assert.Single(Assert.Single(result).ManufacturerParts);
            Assert.Equal("RC0603", part.Mpn);
            Assert.Equal(0.5m, part.SupplierParts.Single().PriceItems.Single().Price);
            var request = server.Requests.Single();
            // The query lists the paging fields first and the Filter as its enum name. Options
            // repeats once per value, and Keyword comes last with its space form-encoded as '+'.
            Assert.Equal("/catalog/v1.0/ManufacturerParts?PageSize=20&Offset=40&Filter=InStock&Options=a&Options=b&Keyword=res+10k", request.PathAndQuery);
            Assert.Equal("AFSSessionID S-1", request.Header("Authorization"));
            Assert.Equal("G-1", request.Header("AFSGlobalSessionID"));
        }

        [Fact]
        public async Task Part_choice_changes_and_dynamic_data_requests_go_as_posted_bodies()
        {
            // Only the ComponentDynamicData/Get route gets a JSON body; the upsert is answered 200
            // with no body, and the test shows the client accepts that.
            using var server = new RestServer(r => r.PathAndQuery.EndsWith("ComponentDynamicData/Get")
                ? new StubResponse(200, "[{\"ComponentGuid\":\"C1\",\"ManufacturerParts\":[{\"Mpn\":\"M1\",\"PartChoiceGuid\":\"PC1\",\"Type\":1}]}]")
                : new StubResponse(200, null));
            var client = new PartCatalogClient(server.BaseUrl);

            await client.UpsertPartChoicesAsync("S", new[] { new PartChoiceChange { Action = ActionPartChoice.Added, PartChoice = new PartChoice { ComponentGuid = "C1", Mpn = "M1", Type = PartChoiceType.Alnevio } } }, CancellationToken.None);
            var data = await client.GetComponentDynamicDataAsync("S", "G", new[] { new ComponentGetDetails { ComponentGuid = "C1", RevisionGuids = new[] { "R1" } } }, new[] { "Prices" }, CancellationToken.None);

            // Requests keeps arrival order, and the calls are awaited one after another, so index
            // 0 is the upsert and index 1 the dynamic data request.
            var upsert = JObject.Parse(server.Requests[0].Body);
            Assert.Equal("/v1.0/PartChoices/Upsert", server.Requests[0].PathAndQuery);
            // Added goes out as the number 1 because the constructor cleared the process-wide
            // defaults that would turn enums into text.
            Assert.Equal(1, (int)upsert["PartChoiceChanges"][0]["Action"]);
            Assert.Equal("M1", (string)upsert["PartChoiceChanges"][0]["PartChoice"]["Mpn"]);
            var dynamicRequest = JObject.Parse(server.Requests[1].Body);
            Assert.Equal("R1", (string)dynamicRequest["Components"][0]["RevisionGuids"][0]);
            Assert.Equal("Prices", (string)dynamicRequest["Options"][0]);
            var chosen = Assert.Single(Assert.Single(data.Results).ManufacturerParts);
            Assert.Equal("PC1", chosen.PartChoiceGuid);
            // The Type of 1 in the response decodes to PartChoiceType.Alnevio, the same value the
            // upsert sent as its choice type.
            Assert.Equal(PartChoiceType.Alnevio, chosen.Type);
        }

        [Fact]
        public async Task Capabilities_the_service_does_not_have_read_as_none_but_other_failures_surface()
        {
            // The responder chooses by session: "old" gets a bare 404, and any other session gets
            // a 500 carrying a code and message body.
            using var server = new RestServer(r => r.Header("Authorization") == "AFSSessionID old"
                ? new StubResponse(404, null)
                : new StubResponse(500, "{\"code\":\"Boom\",\"message\":\"failed\"}"));
            var client = new PartCatalogClient(server.BaseUrl);

            // A 404 from the capabilities route comes back as an empty collection rather than an
            // exception.
            Assert.Empty(await client.GetCapabilitiesAsync("old", CancellationToken.None));
            var error = await Assert.ThrowsAnyAsync<Exception>(() => client.GetCapabilitiesAsync("new", CancellationToken.None));
            // GetStatusCode reads the HTTP status back out of the thrown exception; ThrowsAnyAsync
            // accepts any exception type, so only the status is pinned down.
            Assert.Equal(System.Net.HttpStatusCode.InternalServerError, error.GetStatusCode());
        }

        [Fact]
        public async Task Query_values_are_form_encoded_and_none_leave_the_bare_address()
        {
            using var server = new RestServer(_ => new StubResponse(200, "[]"));
            var client = new PartCatalogClient(server.BaseUrl);

            // "a b" becomes "a+b" and "c&d" becomes "c%26d", so the ampersand cannot split the
            // value into a second parameter.
            await client.GetCanChangePartChoicesAsync("S", new[] { "a b", "c&d" });
            // With no values the address gets no '?' at all.
            await client.GetCanChangePartChoicesAsync("S", new string[0]);

            Assert.Equal("/v1.0/Permissions/PartChoices?componentGuids=a+b&componentGuids=c%26d", server.Requests[0].PathAndQuery);
            Assert.Equal("/v1.0/Permissions/PartChoices", server.Requests[1].PathAndQuery);
        }

        /// <summary>
        /// Each element is encoded on its own before the join, so a '/' inside an element becomes
        /// %2f and does not add a path level. Case is ignored because only the hex digits' case may
        /// vary. No elements give an empty string.
        /// </summary>
        [Theory]
        [InlineData(new[] { "a b", "c/d" }, "a+b/c%2fd")]
        [InlineData(new string[0], "")]
        public void Path_elements_are_each_url_encoded(string[] elements, string expected)
            => Assert.Equal(expected, Endpoints.CombinePath(elements), ignoreCase: true);

        [Theory]
        [InlineData(PartExtraParameterValueStatus.NewValueRequested, true)]
        [InlineData(PartExtraParameterValueStatus.WasAlreadyRequestedOrFree, true)]
        [InlineData(PartExtraParameterValueStatus.QuotaLimitReached, false)]
        [InlineData(PartExtraParameterValueStatus.PartWasNotFound, false)]
        public void Only_the_states_that_carry_a_value_count_as_available(PartExtraParameterValueStatus status, bool available)
        {
            // Only ValueStatus is set; the rest of the result keeps its defaults.
            var result = new PartExtraParameterValueResult { ValueStatus = status };

            // IsValueAvailable and IsSuccessResult agree for all four statuses: true only for a
            // newly requested value or one already requested or free.
            Assert.Equal(available, result.IsValueAvailable());
            Assert.Equal(available, result.IsSuccessResult());
        }

        [Theory]
        [InlineData(CustomPricingApiCredentialType.Undefined, new[] { "CredentialsType" })]
        [InlineData(CustomPricingApiCredentialType.ClientSecret, new[] { "ClientId", "ClientSecret" })]
        [InlineData(CustomPricingApiCredentialType.ApiKey, new[] { "ApiKey" })]
        public void Credentials_need_the_fields_of_their_type(CustomPricingApiCredentialType type, string[] missing)
        {
            // Only the type is set, so every field that type needs is absent.
            var credentials = new CustomPricingApiCredentials { CredentialsType = type };

            // Validate is called directly with a ValidationContext on the object itself, so only
            // the object's own rules run and each result names the members it faults.
            var errors = credentials.Validate(new ValidationContext(credentials)).ToList();

            // The member names of all results are flattened in order. An undefined type reports
            // CredentialsType itself, ClientSecret reports both of its fields, and ApiKey reports
            // one.
            Assert.Equal(missing, errors.SelectMany(e => e.MemberNames));
        }
    }
}
