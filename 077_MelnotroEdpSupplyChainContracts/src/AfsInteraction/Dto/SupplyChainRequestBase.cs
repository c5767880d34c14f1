/*
 * Base request holding Options and a Metadata dictionary, which stays null unless it is set.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto;

public abstract class SupplyChainRequestBase
{
    public SupplyChainRequestOptions Options { get; set; }

    public IDictionary<string, string> Metadata { get; set; }

    protected SupplyChainRequestBase()
    {
        // This virtual call runs before any derived constructor body, so an override cannot rely
        // on derived state.
        Options = GetDefaultOptions();
    }

    protected virtual SupplyChainRequestOptions GetDefaultOptions()
    {
        return new SupplyChainRequestOptions();
    }
}
