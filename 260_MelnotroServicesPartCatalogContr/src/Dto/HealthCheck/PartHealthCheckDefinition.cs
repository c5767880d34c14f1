using System.Collections.Generic;
using Melnotro.Domain.HealthChecks.Contracts.Definitions;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.HealthCheck
{
    /// <summary>
    /// A health check of parts: the extra-data parameters it reads and whether it may use paid data.
    /// </summary>
    public class PartHealthCheckDefinition : HealthCheckDefinition
    {
        public IEnumerable<string> ExtraDataParameters { get; set; }

        public PartPaidDataUsageMode PartPaidDataUsageMode { get; set; }
    }
}
