/*
 * Gathers supply-chain data for a component's part choices by splitting them on their GUID.
 * Choices with a GUID trigger one supply-chain request for the whole component revision. Choices
 * without a GUID are looked up by manufacturer name and MPN through the part extra data manager.
 * The two lookups run concurrently, and their results go into a GetPartsResponse, with the search
 * results deduplicated by part key inside each response. Both managers come from
 * SupplyChainEntry.Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Rt_ComponentLibrary;

namespace Melnotro.Edp.PartSearch.Plugin.SupplyChain
{
    internal static class PartProvider
    {
        /// <summary>
        /// A null or empty input returns an empty response without contacting either manager.
        /// </summary>
        public static async Task<GetPartsResponse> GetPartsAsync(IEnumerable<IPartChoiceData> partChoices,
            string vaultGuid, string componentGuid, string componentRevisionGuid, 
            bool mergeCustomOffers, CancellationToken cancellationToken)
        {
            if (partChoices is not { } || !partChoices.Any())
            {
                return GetPartsResponse.CreateEmpty();
            }

            var tasks = new List<Task>();

            // Check SplyChain
            SplitReleasedUnreleasedPartChoices(partChoices, out var releasedPartChoices, out var unreleasedPartChoices);

            // Each task variable stays null when its branch is skipped, and the ?.Result at the
            // end then turns that half of the response into null.
            Task<IList<ManufacturerPartWithPartChoiceInfo>> getSupplyChainTask = null;
            if (releasedPartChoices.Any())
            {
                // The released choices only decide whether this request is made; they are not
                // passed on, because the request covers the whole component revision.
                getSupplyChainTask = GetSupplyChainAsync(vaultGuid, componentGuid, componentRevisionGuid,
                    mergeCustomOffers);
                tasks.Add(getSupplyChainTask);
            }


            // Check Ext
            var keys = unreleasedPartChoices.Select(TryGetPartKey).Where(key => key != null).Distinct().ToList();

            // Choices that lack a manufacturer name or MPN give a null key and are dropped.
            // Distinct then keeps one key per equal pair, according to ManufacturerPartKey
            // equality.
            Task<IList<PartSearchResponse>> searchByMpnTask = null;
            if (keys.Any())
            {
                searchByMpnTask = SearchByMpnAsync(keys, cancellationToken);
                tasks.Add(searchByMpnTask);
            }

            // This happens when, for example, every choice lacks a GUID and also lacks a name or
            // MPN.
            if (!tasks.Any())
            {
                return GetPartsResponse.CreateEmpty();
            }

            // If either task fails, this await throws and no response is returned. After it
            // completes, reading Result does not block.
            await Task.WhenAll(tasks).ConfigureAwait(false);

            return new GetPartsResponse(getSupplyChainTask?.Result, RemoveDuplicates(searchByMpnTask?.Result));
        }

        /// <summary>
        /// Select is lazy, so each response's part list is deduplicated and replaced only when the
        /// returned sequence is enumerated.
        /// </summary>
        private static IEnumerable<PartSearchResponse> RemoveDuplicates(IEnumerable<PartSearchResponse> responses)
        {
            if (responses is null)
            {
                return null;
            }

            return responses.Select(RemoveDuplicates);
        }

        private static PartSearchResponse RemoveDuplicates(PartSearchResponse response)
        {
            // The response object is changed in place and returned, not copied.
            response.ManufacturerParts = RemoveDuplicates(response.ManufacturerParts)?.ToList();
            return response;
        }

        /// <summary>
        /// Only the first part for each key survives, in input order. For example, parts A(K1),
        /// B(K2), C(K1) become A, B.
        /// </summary>
        private static IEnumerable<ManufacturerPart> RemoveDuplicates(IEnumerable<ManufacturerPart> parts)
        {
            if (parts is null)
            {
                return null;
            }

            return parts
                .GroupBy(p => p.GetPartKey())
                .Select(g => g.First());
        }

        /// <summary>
        /// A name or MPN that is null, empty or only whitespace yields null instead of a key.
        /// </summary>
        private static ManufacturerPartKey TryGetPartKey(IPartChoiceData partChoiceData)
        {
            var manufacturerName = partChoiceData.GetManufacturerName();
            var mpn = partChoiceData.GetMPN();

            if (!string.IsNullOrWhiteSpace(manufacturerName) && !string.IsNullOrWhiteSpace(mpn))
            {
                return new ManufacturerPartKey(manufacturerName, mpn);
            }

            return null;
        }

        /// <summary>
        /// A null or empty GUID puts a choice in the unreleased list; every other choice counts as
        /// released.
        /// </summary>
        private static void SplitReleasedUnreleasedPartChoices(IEnumerable<IPartChoiceData> partChoices,
            out List<IPartChoiceData> released, out List<IPartChoiceData> unreleased)
        {
            released = new List<IPartChoiceData>();
            unreleased = new List<IPartChoiceData>();

            foreach (var partChoice in partChoices)
            {
                if (string.IsNullOrEmpty(partChoice.GetGUID()))
                {
                    unreleased.Add(partChoice);
                }
                else
                {
                    released.Add(partChoice);
                }
            }
        }

        private static async Task<IList<ManufacturerPartWithPartChoiceInfo>> GetSupplyChainAsync(
            string vaultGuid, string componentGuid, string componentRevisionGuid, bool mergeCustomOffers)
        {
            // A missing supply-chain manager is an error, but a missing extra data manager only
            // leaves extra parameters out of the options.
            var supplyChainManager = SupplyChainEntry.Instance.ComponentSupplyChainManager;
            if (supplyChainManager is null)
                throw new Exception("Can't obtain Component SupplyChain Manager");

            var extraDataManager = SupplyChainEntry.Instance.PartExtraDataManager;

            var options = new SupplyChainRequestOptions
            {
                IncludeParameters = true,
                IncludeCustomSuppliers = mergeCustomOffers
            };

            if (extraDataManager is not null)
            {
                // The manager is initialized before its supported types and extra-data ids are
                // read.
                await extraDataManager.InitializeAsync().ConfigureAwait(false);

                // Logo URLs are excluded from the requested types, and the type list may itself be
                // null.
                var types = extraDataManager.GetSupportedExtraDataItemTypes()?.Where(type =>
                    type != PartExtraDataItemType.ManufacturerLogoUrl);
                var extraParameters =
                    extraDataManager.GetExtraDataIds(
                        types, parametersCategotiesFilter: null);
                // Extra parameters are enabled only when the manager has the capability and at
                // least one id exists. The id list is assigned either way.
                options.IncludeExtraParameters =
                    extraDataManager.HasPartExtraParametersCapability && extraParameters is {Count: > 0};
                options.SelectedPartExtraParameters = extraParameters;
            }

            var supplyChainResponse = await supplyChainManager.GetSupplyChainAsync(
                new ComponentIdRequest(vaultGuid, componentGuid, componentRevisionGuid) {Options = options}
            ).ConfigureAwait(false);

            return supplyChainResponse.ManufacturerPartsPartChoiceInfo;
        }

        private static async Task<IList<PartSearchResponse>> SearchByMpnAsync(
            List<ManufacturerPartKey> partKeys, CancellationToken cancellationToken)
        {
            if (!partKeys.Any())
            {
                return null;
            }

            var partExtraDataManager = SupplyChainEntry.Instance.PartExtraDataManager;
            // Without the manager the search returns null, which leaves the search half of the
            // response empty.
            if (partExtraDataManager is null)
            {
                return null;
            }

            var request = new SearchPartsByManufacturerPartNumberRequest
            {
                ManufacturerPartKeys = partKeys,
                Options = new List<string>
                {
                    "IncludeManufacturerParts",
                    "IncludeAllProvidersLifecycles",
                    "IncludeSupplierParts",
                    "IncludeSupplierStocks",
                    "IncludeSupplierPrices",
                    "IncludeManufacturerAliases",
                    "IncludeManufactureParameters",
                    "IncludeManufactureDocuments",
                }
            };
            var searchPartsByMpnAsync = await partExtraDataManager.SearchPartsByManufacturerPartNumberAsync(request, cancellationToken)
                .ConfigureAwait(false);
            // Failed responses are filtered out, and a null result from the manager stays null.
            return searchPartsByMpnAsync?.Where(response => response.IsSuccess).ToList();
        }
    }
}
