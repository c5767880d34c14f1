/*
 * Health check results for one part, keyed by ManufacturerPartKey.
 */
using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

namespace Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks
{
    public class PartHealthCheckResult
    {
        public ManufacturerPartKey Part { get; set; }

        public IEnumerable<HealthCheckResult> HealthCheckResults { get; set; }
    }
}
