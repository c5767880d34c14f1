/*
 * Base BOM result. IsError is true only for a non-empty Error, so an empty or null Error means
 * success.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Bom;

public class BomServerResult
{
    public bool IsError => !string.IsNullOrEmpty(Error);

    public string Error { get; set; }

    public BomServerResult(string error = "")
    {
        Error = error;
    }
}
