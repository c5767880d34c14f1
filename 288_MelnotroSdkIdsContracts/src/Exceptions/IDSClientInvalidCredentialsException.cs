/*
 * Typed fault for invalid credentials, built only by rewrapping a received fault's reason, code,
 * action and Data.
 */
using System.ServiceModel;

namespace Melnotro.Sdk.Ids.Contracts.Exceptions;

public class IDSClientInvalidCredentialsException : IDSClientTypedException
{
    public IDSClientInvalidCredentialsException(FaultException inner)
        : base(inner)
    {
    }
}
