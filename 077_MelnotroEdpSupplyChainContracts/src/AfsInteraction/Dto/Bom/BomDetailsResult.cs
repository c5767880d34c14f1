/*
 * BOM details result that adds a GUID, total and per-board prices, and a currency code. Because
 * the prices are nullable, a missing price is not the same as zero.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Bom;

public class BomDetailsResult : BomServerResult
{
    public string BomGuid { get; set; }

    public double? TotalPrice { get; set; }

    public double? PricePerBoard { get; set; }

    public string CurrencyCode { get; set; }

    public BomDetailsResult(string error = "") : base(error) { }
}
