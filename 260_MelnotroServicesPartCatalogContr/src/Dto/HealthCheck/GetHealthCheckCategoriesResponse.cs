/*
 * Wraps a read-only list of health check categories from the common health check contracts.
 */
using System.Collections.Generic;
using Melnotro.Domain.HealthChecks.Contracts.Common;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.HealthCheck
{
    public class GetHealthCheckCategoriesResponse
    {
        public IReadOnlyList<HealthCheckCategory> Categories { get; set; }
    }
}
