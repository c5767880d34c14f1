/*
 * Builds a supplier-parts batch request from manufacturer parts. Each part becomes a
 * PartDescriptor, and the provider is taken from the first part.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.SupplierParts;

namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Batch
{
    public class BatchSupplierPartsRequest : SupplierRequestBase
    {
        public PartProviderInfo ProviderInfo { get; set; }

        public IList<PartDescriptor> PartsDescriptors { get; set; }

        public static BatchSupplierPartsRequest FromManufacturerParts(IReadOnlyCollection<ManufacturerPart> manufacturerParts)
        {
            var first = manufacturerParts.FirstOrDefault();

            // An empty collection or a null first element throws ArgumentException, with the
            // parameter name as its message.
            if (first == null)
            {
                throw new ArgumentException(nameof(manufacturerParts));
            }

            // Only the first part's provider is used; the other parts' providers are not checked.
            var providerInfo = first.ProviderInfo;

            return new BatchSupplierPartsRequest
            {
                ProviderInfo = providerInfo,
                PartsDescriptors = manufacturerParts.Select(part => new PartDescriptor(part)).ToList()
            };
        }
    }
}
