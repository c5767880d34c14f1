using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Bom;

namespace Melnotro.ActiveBOM.Server.Common
{
    /// <summary>
    /// A managed BOM's prices (per board and in total, in its currency) beside their differences
    /// from this document's.
    /// </summary>
    public sealed class BomDetailsDiffsResult
    {
        public BomDetailsDiffsResult(BomDetailsResult details)
        {
            Error = details?.Error;
            CurrencyCode = details?.CurrencyCode;
            PricePerBoard = details?.PricePerBoard;
            TotalPrice = details?.TotalPrice;
        }

        public string Error { get; }
        public bool IsError => !string.IsNullOrEmpty(Error);
        public string CurrencyCode { get; set; }
        public double? PricePerBoard { get; set; }
        public double? PricePerBoardDiff { get; set; }
        public double? TotalPrice { get; set; }
        public double? TotalPriceDiff { get; set; }
    }
}
