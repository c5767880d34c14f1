/*
 * Holds only the currency code for a BOM.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Bom;

public class BomInfo
{
    public string CurrencyCode { get; set; }
}
