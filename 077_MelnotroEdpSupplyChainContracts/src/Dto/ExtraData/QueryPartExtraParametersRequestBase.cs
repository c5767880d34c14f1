/*
 * Request listing which extra parameter ids to fetch for which parts. Both lists are marked
 * required for validation.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData
{
    public class QueryPartExtraParametersRequestBase
    {
        [Required]
        public List<string> ParameterIds { get; set; }

        [Required]
        public List<ManufacturerPartKey > Parts { get; set; }
    }
}
