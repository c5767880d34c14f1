/*
 * Wraps a read-only list of health check providers from the common health check contracts.
 */
using System.Collections.Generic;
using Melnotro.Domain.HealthChecks.Contracts.Common;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.HealthCheck
{
    public class GetHealthCheckProvidersResponse
    {
        public IReadOnlyList<HealthCheckProvider> Providers { get; set; }
    }
}
