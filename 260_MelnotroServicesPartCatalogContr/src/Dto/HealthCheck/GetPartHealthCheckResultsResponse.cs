using System.Collections.Generic;
using Melnotro.Services.PartCatalog.Contracts.Dto.Common;
using Melnotro.Domain.HealthChecks.Contracts.Services;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.HealthCheck
{
    /// <summary>
    /// The health of each part, the errors of the states given, and the parts with no result.
    /// </summary>
    public class GetPartHealthCheckResultsResponse
    {
        public IReadOnlyList<PartHealthCheckResult> Results { get; set; }

        public IReadOnlyList<HealthCheckValidationResult.ValidationErrorItem> ValidationErrors { get; set; }

        public IReadOnlyList<ManufacturerPartKey> MissedHealthCheckResults { get; set; }
    }
}
