/*
 * Request for health check results on a set of parts, carrying per-check state overrides and a
 * paid data usage mode.
 */
using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

namespace Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks;

public class GetPartHealthCheckResultsRequest
{
    public IEnumerable<ManufacturerPartKey> Parts { get; set; }

    public IEnumerable<HealthCheckState> StatesOverrides { get; set; }

    public PartPaidDataUsageMode PartPaidDataUsageMode { get; set; }
}
