/*
 * Pairs one manufacturer part key with the read-only list of health check results for that part.
 */
using System.Collections.Generic;
using Melnotro.Services.PartCatalog.Contracts.Dto.Common;
using Melnotro.Domain.HealthChecks.Contracts.Common;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.HealthCheck
{
    public class PartHealthCheckResult
    {
        public ManufacturerPartKey Part { get; set; }

        public IReadOnlyList<HealthCheckResult> HealthCheckResults { get; set; }
    }
}
