/*
 * Health check results per part, with validation errors reported alongside them by check id and
 * rule id.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks
{
    public class GetPartHealthCheckResultsResponse
    {
        public IEnumerable<PartHealthCheckResult> Results { get; set; }

        public IEnumerable<ValidationErrorItem> ValidationErrors { get; set; }
    }
}
