/*
 * Wraps an AuthorizationFault in a typed fault exception.
 */
using System.Net;

namespace PartCatalog.Contracts.Fault;

public class AuthorizationFaultException : BaseFaultException<AuthorizationFault>
{
    public AuthorizationFaultException() : base(new AuthorizationFault(Constants.InvalidAccessRight))
    {
    }

    public AuthorizationFaultException(AuthorizationFault detail) : base(detail)
    {
    }

    public AuthorizationFaultException(string message) : base(new AuthorizationFault(message))
    {
    }

    /// <summary>
    /// Returns 401 Unauthorized, the same code that AuthenticationFaultException returns.
    /// </summary>
    public static HttpStatusCode ErrorHttpStatusCode
    {
        get { return HttpStatusCode.Unauthorized; }
    }
}
