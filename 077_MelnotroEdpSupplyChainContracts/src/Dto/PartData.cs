/*
 * Bundles lifecycle entries with two groups of manufacturer parts that have supplier links. Every
 * list starts empty rather than null.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto
{
    public class PartData
    {
        public List<PartLifecycle> Lifecycles { get; set; } = new();

        public List<ManufacturerPart> CustomPartsWithSupplierLinks { get; set; } = new();

        public List<ManufacturerPart> AlnevioPartsWithSupplierLinks { get; set; } = new();
    }
}
