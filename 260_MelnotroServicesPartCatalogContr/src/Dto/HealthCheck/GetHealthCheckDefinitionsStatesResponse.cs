/*
 * A response type with no members, so it holds no data.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.HealthCheck
{
    public class GetHealthCheckDefinitionsStatesResponse
    {
    }
}
