/*
 * Wraps a list of ComponentDynamicData results; the list is null until set.
 */
using System.Collections.Generic;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData
{
    public class GetComponentDynamicDataResponse
    {
        public List<ComponentDynamicData> Results { get; set; }
    }
}
