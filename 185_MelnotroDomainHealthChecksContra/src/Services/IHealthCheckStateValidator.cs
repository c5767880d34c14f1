using Melnotro.Domain.HealthChecks.Contracts.Definitions;
using Melnotro.Domain.HealthChecks.Contracts.States;

namespace Melnotro.Domain.HealthChecks.Contracts.Services;

/// <summary>
/// Provides methods to validate health check state.
/// </summary>
public interface IHealthCheckStateValidator
{
    /// <summary>
    /// Validates health check state using health check definition.
    /// </summary>
    /// <param name="definition">Health check definition.</param>
    /// <param name="state">Health check state.</param>
    /// <returns><see cref="HealthCheckValidationResult"/>.</returns>
    HealthCheckValidationResult Validate(HealthCheckDefinition definition, HealthCheckState state);
}
