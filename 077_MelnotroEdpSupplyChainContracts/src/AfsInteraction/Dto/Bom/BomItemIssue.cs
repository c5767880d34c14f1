/*
 * One issue on a BOM item: an IssueLevel and a summary text.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Bom;

public class BomItemIssue
{
    public IssueLevel Level { get; set; }

    public string Summary { get; set; }
}
