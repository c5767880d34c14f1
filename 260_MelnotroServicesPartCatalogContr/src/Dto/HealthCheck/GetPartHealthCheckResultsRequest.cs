using System.Collections.Generic;
using Melnotro.Services.PartCatalog.Contracts.Dto.Common;
using Melnotro.Domain.HealthChecks.Contracts.States;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.HealthCheck
{
    /// <summary>
    /// Asks for the health of some parts, with states that override the user's.
    /// </summary>
    public class GetPartHealthCheckResultsRequest
    {
        public List<ManufacturerPartKey> Parts { get; set; }

        public List<HealthCheckState> StatesOverrides { get; set; }

        public PartPaidDataUsageMode PartPaidDataUsageMode { get; set; }
    }
}
