/*
 * Typed fault for inbound-IP rejection. It either rewraps a received fault, or, when built without
 * arguments, carries a fixed message, the AccessDeniedIpControl code and an empty action.
 */
namespace Melnotro.Sdk.Ids.Contracts.Exceptions;

using System.ServiceModel;
using System.ServiceModel.Channels;
using Models.Constants;

public class IDSClientAccessDeniedIpControlException : IDSClientTypedException
{
    public IDSClientAccessDeniedIpControlException(FaultException inner)
        : base(inner)
    {
    }
    
    public IDSClientAccessDeniedIpControlException()
        : base(
            "Your access has been denied due to IP restrictions. If you believe you received this in error, please contact the administrator of your workspace.",
            Constants.Ids.AccessDeniedIpControl,
            string.Empty)
    {
    }
}
