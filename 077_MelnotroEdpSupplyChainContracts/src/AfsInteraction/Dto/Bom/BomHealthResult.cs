/*
 * BOM health result holding a GUID plus lists of categories and items. Both lists start empty, so
 * they are not null unless replaced.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Bom;

public class BomHealthResult : BomServerResult
{
    public string Guid { get; set; }

    public List<BomHealthCategory> Categories { get; set; } = new List<BomHealthCategory>();

    public List<BomItem> Items { get; set; } = new List<BomItem>();

    public BomHealthResult(string error = "") : base(error) { }
}
