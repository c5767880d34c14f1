/*
 * Flattens manufacturer parts into one list of supplier offers that the host reads by count and
 * index.
 */
using System.Collections.Generic;
using System.Linq;
using Dto = Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSearch.Plugin.EdpInteraction.DtoImpl
{
    /// <summary>The supplier offers of manufacturer parts, one entry per offer, as the host reads them.</summary>
    internal sealed class SupplierLinksCollectionWrapper : RT_SupplyChain.ISupplierPartsCollection
    {
        private readonly IList<SupplierPart> items;

        public SupplierLinksCollectionWrapper(IEnumerable<Dto.ManufacturerPart> parts)
        {
            // Each offer keeps its part. Example: part A with two links and part B with none give
            // two entries, at indexes 0 and 1, both from A. A null link list counts as none.
            items = (parts ?? Enumerable.Empty<Dto.ManufacturerPart>())
                .SelectMany(part => (part.SupplierLinks ?? new List<Dto.SupplierPart>()).Select(link => new SupplierPart(part, link)))
                .ToList();
        }

        public RT_SupplyChain.ISupplierPart GetSupplierPart(int argi) => items[argi];

        public int GetCount() => items.Count;
    }
}
