/*
 * Builds a typed WCF fault whose reason text comes from the detail's ToString(), so the detail
 * must not be null.
 */
using System.ServiceModel;

namespace PartCatalog.Contracts.Fault;

public class BaseFaultException<T> : FaultException<T> where T : BaseFault
{
    public BaseFaultException(T detail) : base(detail, new FaultReason(detail.ToString()))
    {
    }
}
