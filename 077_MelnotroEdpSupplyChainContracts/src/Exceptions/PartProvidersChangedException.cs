/*
 * Signals that the set of part providers changed; the message is fixed.
 */
using System;

namespace Melnotro.Edp.SupplyChain.Contracts.Exceptions;

[Serializable]
public class PartProvidersChangedException : SupplyChainException
{
    public PartProvidersChangedException()
        : base("Part Providers set was changed")
    {
    }
}
