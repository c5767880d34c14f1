using System.Collections.Generic;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{
    /// <summary>
    /// One value result per part and parameter asked for.
    /// </summary>
    public class QueryPartExtraParametersResponse
    {
        public IReadOnlyList<PartExtraParameterValueResult> Results { get; set; }
    }
}
