using Melnotro.Domain.HealthChecks.Contracts.States;

namespace Melnotro.Domain.HealthChecks.Contracts.Services;

/// <summary>
/// Provides methods to merge health check states.
/// </summary>
public interface IHealthCheckStateMerger
{
    /// <summary>
    /// Merges health check states.
    /// </summary>
    /// <param name="initialState">Initial health check state.</param>
    /// <param name="states">Health check states.</param>
    /// <returns>Merged health check state.</returns>
    HealthCheckState MergeStates(HealthCheckState initialState, params HealthCheckState[] states);
}
