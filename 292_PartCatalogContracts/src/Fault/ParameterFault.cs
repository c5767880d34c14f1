/*
 * Carries a parameter validation message; Operation defaults to the checking-parameters text.
 */
using System.Runtime.Serialization;

namespace PartCatalog.Contracts.Fault;

[DataContract(Namespace = Constants.ContractNamespace)]
public class ParameterFault : BaseFault
{
    public ParameterFault(string message, string operation = Constants.InvalidParameter)
    {
        Message = message;
        Operation = operation;
    }

    public static string FormatReason(string message, string operation)
    {
        return string.Format("{0} - {1}", operation, message);
    }

    /// <summary>
    /// BaseFaultException uses this result as the fault reason. For example, the message "Bad
    /// offset" with the default operation gives "Checking parameters - Bad offset".
    /// </summary>
    public override string ToString()
    {
        return FormatReason(Message, Operation);
    }
}
