/*
 * A mapping request type with no members, so it carries nothing.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.IdMappings
{
    public class GetOctopartIdsByAlnevioIdsRequest
    {
    }
}
