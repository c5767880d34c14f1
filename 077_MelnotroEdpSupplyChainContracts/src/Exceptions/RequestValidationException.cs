/*
 * Thrown by request Validate methods when required data is missing; the message is fixed.
 */
using System;

namespace Melnotro.Edp.SupplyChain.Contracts.Exceptions;

[Serializable]
public class RequestValidationException : SupplyChainException
{
    public RequestValidationException()
        : base("Incomplete request data")
    {
    }
}
