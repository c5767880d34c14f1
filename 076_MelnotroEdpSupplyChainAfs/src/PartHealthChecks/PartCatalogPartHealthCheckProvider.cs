/*
 * Forwards part health-check queries to a catalog client and maps the replies back to contract
 * types. Each public method first reads the client and a session id. If either is missing, it
 * returns an empty result without calling the client. Null lists in a reply become empty
 * sequences. A results request with more than 100 parts is split into batches of 100, sent
 * concurrently, and merged back into one response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Melnotro.Services.PartCatalog.Contracts;
#nullable enable

namespace Melnotro.Edp.SupplyChain.Afs.PartHealthChecks
{
    public class PartCatalogPartHealthCheckProvider : IPartCatalogPartHealthCheckProvider
    {
        private readonly IPartCatalogPartHealthCheckClient client;
        /// <summary>
        /// Invoked on every call, so each request uses the session id current at that moment rather
        /// than one captured at construction.
        /// </summary>
        private readonly Func<string> sessionIdProvider;

        public PartCatalogPartHealthCheckProvider(
            IPartCatalogPartHealthCheckClient client,
            Func<string> sessionIdProvider)
        {
            this.client = client;
            this.sessionIdProvider = sessionIdProvider;
        }

        /// <summary>
        /// Returns false when the client is null or the session id is null or empty. Callers treat
        /// false as "no data" and return an empty result instead of throwing.
        /// </summary>
        private bool GetClient(out IPartCatalogPartHealthCheckClient client, out string sessionId)
        {
            client = this.client;
            sessionId = sessionIdProvider();

            return client != null && !string.IsNullOrEmpty(sessionId);
        }

        public async Task<IEnumerable<PartHealthCheckDefinition>> GetHealthCheckDefinitionsAsync(CancellationToken cancellationToken)
        {
            if (!GetClient(out var client, out var sessionId))
            {
                return Enumerable.Empty<PartHealthCheckDefinition>();
            }

            var response = await client.GetHealthCheckDefinitionsAsync(sessionId, cancellationToken).ConfigureAwait(false);

            // If Definitions is null, the ?. stops the whole chain and result is null, which the
            // return swaps for an empty sequence. ToList runs FromDto once here, not again on
            // every enumeration by the caller.
            var result =
                response.Definitions
                    ?.Select(dto => dto.FromDto())
                    .ToList();

            return result ?? Enumerable.Empty<PartHealthCheckDefinition>();
        }

        public async Task<IEnumerable<HealthCheckState>> GetHealthCheckStatesAsync(CancellationToken cancellationToken)
        {
            if (!GetClient(out var client, out var sessionId))
            {
                return Enumerable.Empty<HealthCheckState>();
            }

            var response = await client.GetHealthCheckStatesAsync(sessionId, cancellationToken).ConfigureAwait(false);

            // The null handling here works the same way as for definitions.
            var result =
                response.States
                    ?.Select(dto => dto.FromDto())
                    .ToList();

            return result ?? Enumerable.Empty<HealthCheckState>();
        }

        public async Task<IEnumerable<HealthCheckProvider>> GetHealthCheckProvidersAsync(CancellationToken cancellationToken)
        {
            if (!GetClient(out var client, out var sessionId))
            {
                return Enumerable.Empty<HealthCheckProvider>();
            }

            var response = await client.GetHealthCheckProvidersAsync(sessionId, cancellationToken).ConfigureAwait(false);

            // The null handling here works the same way as for definitions.
            var result =
                response.Providers
                    ?.Select(dto => dto.FromDto())
                    .ToList();

            return result ?? Enumerable.Empty<HealthCheckProvider>();
        }

        /// <summary>
        /// Only Parts differs between batches. StatesOverrides and PartPaidDataUsageMode come from
        /// the original request, so every batch is evaluated under the same settings.
        /// </summary>
        private static Contracts.PartHealthChecks.GetPartHealthCheckResultsRequest CloneRequest(Contracts.PartHealthChecks.GetPartHealthCheckResultsRequest source, IEnumerable<ManufacturerPartKey> parts)
        {
            return new Contracts.PartHealthChecks.GetPartHealthCheckResultsRequest
            {
                Parts = parts.ToArray(),
                StatesOverrides = source.StatesOverrides,
                PartPaidDataUsageMode = source.PartPaidDataUsageMode
            };
        }

        /// <summary>
        /// Task.WhenAll returns responses in task order, so results, validation errors and missed
        /// results keep the order of the part batches.
        /// </summary>
        private static Services.PartCatalog.Contracts.Dto.HealthCheck.GetPartHealthCheckResultsResponse JoinResponses(List<Services.PartCatalog.Contracts.Dto.HealthCheck.GetPartHealthCheckResultsResponse> responses)
        {
            return new Services.PartCatalog.Contracts.Dto.HealthCheck.GetPartHealthCheckResultsResponse
            {
                Results = responses.SelectMany(r => r.Results).ToArray(),
                ValidationErrors = responses.SelectMany(r => r.ValidationErrors).ToArray(),
                MissedHealthCheckResults = responses.SelectMany(r => r.MissedHealthCheckResults).ToArray()
            };
        }

        public async Task<Contracts.PartHealthChecks.GetPartHealthCheckResultsResponse> GetPartHealthCheckResultsAsync(Contracts.PartHealthChecks.GetPartHealthCheckResultsRequest request, CancellationToken cancellationToken)
        {
            if (!GetClient(out var client, out var sessionId))
            {
                // With no client or session, the caller gets a default-constructed response rather
                // than null.
                return new Contracts.PartHealthChecks.GetPartHealthCheckResultsResponse();
            }

            // Count() walks Parts once here, and Chunk walks it again. Example: 250 parts give
            // batches of 100, 100 and 50, so three calls go out. Exactly 100 parts still take the
            // single-call path below.
            if (request.Parts.Count() > 100)
            {
                // The batches are sent in parallel, and if any one call fails the whole method
                // fails. No partial result is returned.
                // net48 has no Enumerable.Chunk: the server library's Chunk cuts the same pieces.
                var responses = await Task.WhenAll(Melnotro.Sdk.DxpAppServer.Extentions.CommonExtensions.Chunk(request.Parts, 100)
                    .Select(
                        r => CloneRequest(request, r))
                    .Select(
                        r => client.GetPartHealthCheckResultsAsync(sessionId, r.ToDto(), cancellationToken))
                )
                .ConfigureAwait(false);

                // The merged service response is mapped to the contract type once, after all
                // batches have completed.
                return JoinResponses(responses.ToList()).FromDto();
            }

            // A request with 100 or fewer parts is sent unchanged in one call.
            var result = await client.GetPartHealthCheckResultsAsync(sessionId, request.ToDto(), cancellationToken).ConfigureAwait(false);

            return result.FromDto();
        }
    }

}
