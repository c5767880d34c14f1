/*
 * Base for part requests: the constructor fills Options from GetDefaultOptions, so each subclass
 * override runs before that subclass's constructor body and extends the set its base returns.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto;

using System.Collections.Generic;

public abstract class RequestBase
{
    public ISet<string> Options { get; set; }

    public bool InStock { get; set; }

    public IDictionary<string, string>? Metadata { get; set; }

    protected RequestBase() => Options = GetDefaultOptions();

    public virtual void Validate()
    {
    }

    protected virtual ISet<string> GetDefaultOptions() => new HashSet<string>();
}
