/*
 * Response type for the summary call; same shape as DtoSummary.
 */
using Melnotro.Services.ComponentHealth.Contracts.DTO;

namespace Melnotro.Services.ComponentHealth.Contracts
{
    public class GetSummaryResponse : DtoSummary
    {
    }
}
