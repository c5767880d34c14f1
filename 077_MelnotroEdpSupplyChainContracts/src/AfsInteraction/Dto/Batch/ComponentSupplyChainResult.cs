/*
 * Read-only pairing of a component GUID and a revision GUID with the PartsWithPartChoiceInfoResult
 * for them. The batch result collects these in its Results list. All values are fixed at
 * construction and stored as given.
 */
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Batch;

public class ComponentSupplyChainResult
{
    public ComponentSupplyChainResult(string componentGuid, string componentRevisionGuid, PartsWithPartChoiceInfoResult partsWithPartChoiceInfoResult)
    {
        ComponentGuid = componentGuid;
        ComponentRevisionGuid = componentRevisionGuid;
        PartsWithPartChoiceInfoResult = partsWithPartChoiceInfoResult;
    }

    public string ComponentGuid { get; }

    public string ComponentRevisionGuid { get; }

    public PartsWithPartChoiceInfoResult PartsWithPartChoiceInfoResult { get; }
}
