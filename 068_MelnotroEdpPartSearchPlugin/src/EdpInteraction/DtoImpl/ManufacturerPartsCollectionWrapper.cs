/*
 * Presents a list of manufacturer-part DTOs to the host by count and index, wrapping each part
 * only when it is requested.
 */
using System.Collections.Generic;
using System.Linq;
using Dto = Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSearch.Plugin.EdpInteraction.DtoImpl
{
    /// <summary>Manufacturer parts (the panel's selection) as the host reads them.</summary>
    internal sealed class ManufacturerPartsCollectionWrapper : RT_SupplyChain.IManufacturerPartsCollection
    {
        private readonly IList<Dto.ManufacturerPart> parts;

        public ManufacturerPartsCollectionWrapper(IEnumerable<Dto.ManufacturerPart> parts)
        {
            // A null sequence gives an empty list. ToList reads the parts once, so items added to
            // the source sequence later are not seen.
            this.parts = (parts ?? Enumerable.Empty<Dto.ManufacturerPart>()).ToList();
        }

        public int GetCount() => parts.Count;

        public RT_SupplyChain.IManufacturerPart GetManufacturerPart(int argIndex) => new ManufacturerPart(parts[argIndex]);
    }
}
