/*
 * Carries a user's report about one part: free text, a contact email address, one flag for each
 * reported aspect (technical details, datasheet, image, symbol or footprint, pricing,
 * alternatives, end of life) and the part's id.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Feedback;

public class PartFeedbackReportRequest
{
    public string AdditionalInformation { get; set; }

    public string EmailAddress { get; set; }

    public bool IsReportTechnicalDetails { get; set; }

    public bool IsReportDatasheet { get; set; }

    public bool IsReportImage { get; set; }

    public bool IsReportSymbolFootprint { get; set; }

    public bool IsReportPricing { get; set; }

    public bool IsReportAlternatives { get; set; }

    public bool IsReportLifecycleEndOfLife { get; set; }

    public int PartId { get; set; }
}
