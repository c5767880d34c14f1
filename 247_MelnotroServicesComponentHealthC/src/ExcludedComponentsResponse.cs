/*
 * Response listing a report's excluded item guids; it adds nothing to DtoComponentSet.
 */
using Melnotro.Services.ComponentHealth.Contracts.DTO;

namespace Melnotro.Services.ComponentHealth.Contracts
{
    public class ExcludedComponentsResponse : DtoComponentSet
    {
    }
}
