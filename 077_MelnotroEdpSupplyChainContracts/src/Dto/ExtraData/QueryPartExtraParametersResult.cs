/*
 * Wraps the per-part, per-parameter value results of an extra-parameter query.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData
{
    public class QueryPartExtraParametersResult
    {
        public IEnumerable<PartExtraParameterValueResult> Results { get; set; }
    }
}
