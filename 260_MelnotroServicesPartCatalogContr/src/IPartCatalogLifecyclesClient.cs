/*
 * Client contract returning part lifecycle data for a session, with cancellation.
 */
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Services.PartCatalog.Contracts.Dto.Lifecycle;

namespace Melnotro.Services.PartCatalog.Contracts;

public interface IPartCatalogLifecyclesClient
{
    Task<GetPartLifecyclesResponse> GetPartLifecyclesAsync(string sessionId, CancellationToken cancellationToken);
}
