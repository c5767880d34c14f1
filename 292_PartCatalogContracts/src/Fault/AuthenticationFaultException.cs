/*
 * Wraps an AuthenticationFault in a typed fault exception and exposes HTTP 401 as its status code.
 */
using System.Net;

namespace PartCatalog.Contracts.Fault;

public class AuthenticationFaultException : BaseFaultException<AuthenticationFault>
{
    public AuthenticationFaultException(string message) : base(new AuthenticationFault(message))
    {
    }

    /// <summary>
    /// Puts the operation into the message text, not into the Operation member. For example,
    /// ("Invalid session", "Validate session") gives Message "Validate session - Invalid session",
    /// and Operation stays null.
    /// </summary>
    public AuthenticationFaultException(string message, string operation) : base(new AuthenticationFault(string.Format("{0} - {1}", operation, message)))
    {
    }

    public AuthenticationFaultException(AuthenticationFault fault) : base(fault)
    {
    }

    public static HttpStatusCode ErrorHttpStatusCode
    {
        get { return HttpStatusCode.Unauthorized; }
    }
}
