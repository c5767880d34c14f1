using System.Collections.Generic;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{
    /// <summary>
    /// One status result per part and parameter asked for.
    /// </summary>
    public class QueryPartExtraParametersStatusResponse
    {
        public IReadOnlyList<PartExtraParameterStatusResult> Results { get; set; }
    }
}
