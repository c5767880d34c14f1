/*
 * Typed fault for the UserLoginRequired code. It either rewraps a received fault, or is built from
 * a caller's reason and action with that code fixed.
 */
using System.ServiceModel;
using Melnotro.Sdk.Ids.Contracts.Models.Constants;

namespace Melnotro.Sdk.Ids.Contracts.Exceptions;

public class IDSClientInvalidSessionException : IDSClientTypedException
{
    public IDSClientInvalidSessionException(FaultException inner)
        : base(inner)
    {
    }
    
    public IDSClientInvalidSessionException(string reason, string action)
        : base(reason, Constants.Ids.UserLoginRequired, action)
    {
    }
}
