/*
 * Response type for the report details call; identical in shape to DtoReportDetails.
 */
using Melnotro.Services.ComponentHealth.Contracts.DTO;

namespace Melnotro.Services.ComponentHealth.Contracts
{
    public class GetReportDetailsResponse : DtoReportDetails
    {
    }
}
