using System.Collections.Generic;
using Melnotro.Services.PartCatalog.Contracts.Dto.Common;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{
    /// <summary>
    /// Asks for the values of extra-data parameters of some parts.
    /// </summary>
    public class QueryPartExtraParametersRequest
    {
        public List<string> ParameterIds { get; set; }

        public List<ManufacturerPartKey> Parts { get; set; }

        public QueryPartExtraDataOptions Options { get; set; }
    }
}
