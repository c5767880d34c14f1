/*
 * Supplies part-catalog health check data as tasks: definitions, states and providers as plain
 * lists, and per-part results through a request and response pair, with every call taking a
 * cancellation token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks;

public interface IPartCatalogPartHealthCheckProvider
{
  Task<IEnumerable<PartHealthCheckDefinition>> GetHealthCheckDefinitionsAsync(CancellationToken cancellationToken);
  Task<IEnumerable<HealthCheckState>> GetHealthCheckStatesAsync(CancellationToken cancellationToken);
  Task<IEnumerable<HealthCheckProvider>> GetHealthCheckProvidersAsync(CancellationToken cancellationToken);
  /// <summary>
  /// This is the only member that takes a request object, since the other three need nothing beyond
  /// the token.
  /// </summary>
  Task<GetPartHealthCheckResultsResponse> GetPartHealthCheckResultsAsync(GetPartHealthCheckResultsRequest request, CancellationToken cancellationToken);
}
