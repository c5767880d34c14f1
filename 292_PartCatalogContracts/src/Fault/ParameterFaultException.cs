/*
 * Wraps a ParameterFault. Its ToString returns only the detail's message, or an empty string when
 * there is no detail.
 */
namespace PartCatalog.Contracts.Fault;

public class ParameterFaultException : BaseFaultException<ParameterFault>
{
    public ParameterFaultException(string message) : base(new ParameterFault(message))
    {
    }

    public ParameterFaultException(ParameterFault fault) : base(fault)
    {
    }

    public override string ToString()
    {
        return string.Format("{0}", Detail == null ? string.Empty : Detail.Message);
    }
}
