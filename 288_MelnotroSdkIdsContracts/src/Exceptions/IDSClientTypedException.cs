/*
 * Abstract base of the typed faults. Rewrapping passes the inner fault's reason, code and action
 * to the FaultException constructor, then copies each Data entry so callers keep the extra
 * details.
 */
using System.ServiceModel;

namespace Melnotro.Sdk.Ids.Contracts.Exceptions;

public abstract class IDSClientTypedException : FaultException
{
    protected IDSClientTypedException(FaultException inner)
        : base(inner.Reason, inner.Code, inner.Action)
    {
        foreach (var key in inner.Data.Keys)
        {
            this.Data[key] = inner.Data[key];
        }
    }
    
    protected IDSClientTypedException(string reason, string code, string action)
        : base(new FaultReason(reason), new FaultCode(code), action)
    {
    }
}
