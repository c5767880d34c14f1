/*
 * A manufacturer part that also carries part-choice identity: a GUID, a type and a flag marking
 * the choice information as invalid.
 */
using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto
{
    public class ManufacturerPartWithPartChoiceInfo : ManufacturerPart
    {
        public string PartChoiceGuid { get; set; }

        public PartChoiceType Type { get; set; }

        public bool InvalidPartChoiceInfo { get; }

        public ManufacturerPartWithPartChoiceInfo()
        {

        }

        /// <summary>
        /// Copies the part, swaps in the given supplier links, and carries over PartChoiceGuid and
        /// Type.
        /// </summary>
        public ManufacturerPartWithPartChoiceInfo(ManufacturerPartWithPartChoiceInfo part, IEnumerable<SupplierPart> supplierLinks) : base(part, supplierLinks)
        {
            PartChoiceGuid = part.PartChoiceGuid;
            Type = part.Type;
        }

        /// <summary>
        /// Wraps a plain part and keeps its own supplier links. PartChoiceGuid stays null, Type
        /// keeps its default value, and InvalidPartChoiceInfo is set.
        /// </summary>
        public ManufacturerPartWithPartChoiceInfo(ManufacturerPart part) : base(part, part.SupplierLinks)
        {
            InvalidPartChoiceInfo = true;
        }
    }
}
