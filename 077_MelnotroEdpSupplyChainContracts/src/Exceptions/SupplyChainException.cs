/*
 * Root exception type here: every other exception in these files derives from it, and its
 * constructors pass straight to Exception.
 */
using System;

namespace Melnotro.Edp.SupplyChain.Contracts.Exceptions;

[Serializable]
public class SupplyChainException : Exception
{
    public SupplyChainException()
    {
    }

    public SupplyChainException(string message) : base(message)
    {
    }

    public SupplyChainException(string message, Exception inner) : base(message, inner)
    {
    }
}
