/*
 * Wraps a read-only list of PartHealthCheckDefinition entries, which is null until set.
 */
using System.Collections.Generic;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.HealthCheck
{
    public class GetHealthCheckDefinitionsResponse
    {
        public IReadOnlyList<PartHealthCheckDefinition> Definitions { get; set; }
    }
}
