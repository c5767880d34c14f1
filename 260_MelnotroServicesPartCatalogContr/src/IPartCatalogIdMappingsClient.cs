/*
 * Client contract with one asynchronous, cancellable ID-mapping call taking a session ID and a
 * request.
 */
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Services.PartCatalog.Contracts.Dto.IdMappings;

namespace Melnotro.Services.PartCatalog.Contracts;

public interface IPartCatalogIdMappingsClient
{
    Task<GetOctopartIdsByAlnevioIdsResponse> GetOctopartIdsByAlnevioIdsAsync(string sessionId, GetOctopartIdsByAlnevioIdsRequest request, CancellationToken cancellationToken);
}
