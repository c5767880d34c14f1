/*
 * Extends BOM details with nullable totals for lines and quantity. The error string passes through
 * to BomServerResult.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Bom;

public class BomPropertiesResult : BomDetailsResult
{
    public long? TotalLines { get; set; }

    public long? TotalQuantity { get; set; }

    public BomPropertiesResult(string error = "") : base(error) { }
}
