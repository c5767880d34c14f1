/*
 * Wraps a read-only list of health check states from the health check state contracts.
 */
using System.Collections.Generic;
using Melnotro.Domain.HealthChecks.Contracts.States;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.HealthCheck
{
    public class GetHealthCheckStatesResponse
    {
        public IReadOnlyList<HealthCheckState> States { get; set; }
    }
}
