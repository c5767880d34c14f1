/*
 * One BOM line: part number, manufacturer, designators, an alternate flag and its issues. Both
 * lists start empty rather than null.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Bom;

public class BomItem
{
    public string CrossProbeUrl { get; set; }

    public string Mpn { get; set; }

    public string Manufacturer { get; set; }

    public List<string> Designators { get; set; } = new List<string>();

    public bool IsAlternate { get; set; }

    public List<BomItemIssue> Issues { get; set; } = new List<BomItemIssue>();
}
