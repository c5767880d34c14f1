/*
 * Option flags attached to each supply-chain request. All flags start false, and
 * SelectedPartExtraParameters starts as an empty array rather than null, so it can be enumerated
 * without a check.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto;

public class SupplyChainRequestOptions
{
    public bool IncludeParameters { get; set; }

    public bool LightRequestForExtraDataOnly { get; set; }

    public bool IncludeExtraParameters { get; set; }

    public bool IncludeCustomSuppliers { get; set; }

    public IEnumerable<string> SelectedPartExtraParameters { get; set; }

    public SupplyChainRequestOptions()
    {
        SelectedPartExtraParameters = Array.Empty<string>();
    }
}
