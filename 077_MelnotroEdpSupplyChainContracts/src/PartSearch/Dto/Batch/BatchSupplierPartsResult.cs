/*
 * Supplier parts per requested descriptor. Empty returns the same shared instance every time, so
 * adding to its dictionary changes it for all callers.
 */
using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Batch
{
    public class BatchSupplierPartsResult
    {
        public IDictionary<PartDescriptor, IList<SupplierPart>> SupplierParts { get; set; }

        public static BatchSupplierPartsResult Empty { get; } = new BatchSupplierPartsResult
        {
            SupplierParts = new Dictionary<PartDescriptor, IList<SupplierPart>>()
        };
    }
}
