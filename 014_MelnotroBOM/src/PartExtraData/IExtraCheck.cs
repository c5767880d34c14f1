/*
 * A BOM check that reads extra data from one provider, naming the parameter ids it uses and how
 * paid data may be used.
 */
using System.Collections.Generic;
using Melnotro.BOM.Validation;

namespace Melnotro.BOM.PartExtraData
{
    public interface IExtraCheck : IBomCheck
    {
        string ProviderId { get; }
        IEnumerable<string> ExtraDataParameterIds { get; }
        
        PartPaidDataUsageMode PartPaidDataUsageMode { get; }
    }
}
