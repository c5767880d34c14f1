using Melnotro.Alnevio.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Feedback;

namespace Melnotro.Edp.PartSource.Melnotro.Feedback
{
    /// <summary>
    /// Sends a user's report about a part's data to the parts data service, as a data error report on
    /// the part's manufacturer component.
    /// </summary>
    public class AlnevioPartFeedback : IPartFeedback
    {
        public void SendReport(PartFeedbackReportRequest request)
        {
            SearchManager.Alnevio.Client.SendReport(new ReportDataErrorRequest
            {
                AdditionalInformation = request.AdditionalInformation,
                EmailAddress = request.EmailAddress,
                IsReportTechnicalDetails = request.IsReportTechnicalDetails,
                IsReportDatasheet = request.IsReportDatasheet,
                IsReportImage = request.IsReportImage,
                IsReportSymbolFootprint = request.IsReportSymbolFootprint,
                IsReportPricing = request.IsReportPricing,
                IsReportAlternatives = request.IsReportAlternatives,
                IsReportLifecycleEndOfLife = request.IsReportLifecycleEndOfLife,
                ManufacturerComponentId = request.PartId
            });
        }
    }
}
