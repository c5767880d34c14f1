/*
 * Batch result holding one ComponentSupplyChainResult per component. CreateEmpty gives an empty
 * Results list, not a null one, so it can be enumerated or appended to at once.
 */
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Batch;

public class BatchComponentSupplyChainResult: ResultBase
{
    public IList<ComponentSupplyChainResult> Results { get; set; }

    public static BatchComponentSupplyChainResult CreateEmpty()
    {
        return new BatchComponentSupplyChainResult()
        {
            Results = new List<ComponentSupplyChainResult>()
        };
    }
}
