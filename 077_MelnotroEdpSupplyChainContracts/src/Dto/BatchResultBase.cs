/*
 * Base for batch results that map each request to its result; Results starts as an empty
 * dictionary, so it is never null after construction.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto;

public abstract class BatchResultBase<TRequest, TResult> : ResultBase
{
    public IDictionary<TRequest, TResult> Results { get; set; }

    protected BatchResultBase()
    {
        Results = new Dictionary<TRequest, TResult>();
    }
}
