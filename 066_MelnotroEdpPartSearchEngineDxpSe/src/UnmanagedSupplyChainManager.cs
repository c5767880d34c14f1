/*
 * Finds part choices for a design component that has no vault record, using supplier part numbers
 * stored in its parameters. It collects supplier and part-number descriptors from one DigiKey
 * parameter and from numbered supplier parameter pairs, then sends a single batch lookup to the
 * shared part manager, limited to selected providers. The manufacturer parts that come back are
 * flattened, their supplier links merged, and each is turned into a PartChoice. The synchronous
 * method blocks on the async one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.PartSearch.Engine.Interfaces.PartChoice;
using Melnotro.Edp.PartSearch.Interfaces.SupplyChain;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Helpers;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Batch;

namespace Melnotro.Edp.PartSearch.Engine.DxpServerSdk
{
    #pragma warning disable CA1416
    public class UnmanagedSupplyChainManager : IUnmanagedSupplyChainManager
    {
        /// <summary>
        /// Every call for a component without parameters returns this same shared instance.
        /// </summary>
        private static readonly PartChoiceResult EmptyResult = new()
        {
            PartChoices = new List<PartChoice>(0)
        };

        /// <summary>
        /// Read from the supply-chain singleton on every access rather than stored.
        /// </summary>
        private static IPartManager PartManager => global::Melnotro.Edp.SupplyChain.Contracts.SupplyChainEntry.Instance.PartManager;

        public bool IsServiceAvailable()
        {
            return true;
        }

        public PartChoiceResult GetPartChoicesForUnmanagedComponent(UnmanagedDesignComponentDescriptor componentDescriptor)
        {
            // Blocks on Result, so any failure reaches the caller wrapped in an
            // AggregateException.
            return GetPartChoicesForUnmanagedComponentAsync(componentDescriptor, CancellationToken.None).Result;
        }

        public async Task<PartChoiceResult> GetPartChoicesForUnmanagedComponentAsync(UnmanagedDesignComponentDescriptor componentDescriptor,
            CancellationToken cancellationToken)
        {
            IDictionary<string, string> parameters = componentDescriptor.Parameters;
            // Null or empty parameters return EmptyResult without calling the part manager.
            if (parameters == null || parameters.Count == 0)
            {
                return EmptyResult;
            }

            var tmp = new List<SupplierPartDescriptor>();

            // The fixed DigiKey parameter is checked first, so when present its descriptor comes
            // first in the batch.
            string partNumber = FindByName(parameters, "DigiKeyPartNumber");
            if (partNumber != null)
            {
                tmp.Add(new SupplierPartDescriptor("DigiKey", partNumber));
            }

            // Numbered pairs are read from index 0 and stop at the first missing supplier name.
            // For example, names at 0, 1 and 3 mean index 3 is never read. A name without a part
            // number is skipped, but the scan goes on.
            int i = 0;
            string supplierName = FindByName(parameters, SupplierConstants.GetSupplierParamName(i));
            while (supplierName != null)
            {
                partNumber = FindByName(parameters, SupplierConstants.GetSupplierPartNumberParamName(i));

                if (partNumber != null)
                {
                    tmp.Add(new SupplierPartDescriptor(SupplierConstants.PrepareSupplierName(supplierName), partNumber));
                }

                // The pre-increment moves to the next index before its parameter name is built.
                supplierName = FindByName(parameters, SupplierConstants.GetSupplierParamName(++i));
            }

            // This is null when there is no server manager, no enterprise vault, or no vault GUID.
            var enterpriseVaultGuid = EDP.Utils.GetDXPServerManager()?.GetEnterpriseVault()?.GetVaultGUID();

            var request = new BatchGetBySpnRequest
            {
                Descriptors = tmp,
                PartManagerFilter = new PartManagerFilter(partManager =>
                    partManager is IPartProvider partProvider &&
                    (partProvider.PartSourceType == PartSourceType.ManagedComponent ||
                     !string.IsNullOrEmpty(enterpriseVaultGuid) &&
                     string.Equals(enterpriseVaultGuid, partProvider.ProviderInfo.Guid))
                )
            };

            var partResult = await PartManager.GetAsync(request, cancellationToken).ConfigureAwait(false);
            // The flattened parts are materialized into a list before the supplier links are
            // merged.
            var mpns = partResult.FlattenAllManufacturerParts().ToList();
            var mergedMpns = SupplierLinksHelper.MergeSupplierLinks(mpns);
            List<PartChoice> partChoices = mergedMpns.Select(PartChoice.Create).ToList();

            return new PartChoiceResult()
            {
                PartChoices = partChoices
            };
        }

        /// <summary>
        /// Returns null when the key is absent, which both loops above use as their stop or skip
        /// signal.
        /// </summary>
        private static string FindByName(IDictionary<string, string> parameters, string parameterName)
        {
            if (!parameters.TryGetValue(parameterName, out var supplierName))
            {
                return null;
            }

            return supplierName;
        }
    }
    #pragma warning restore CA1416
}
