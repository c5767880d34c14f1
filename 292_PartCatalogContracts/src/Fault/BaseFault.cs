/*
 * Holds the operation and message that every fault detail here shares. The two-argument
 * constructor defaults Operation to "OTHER"; the parameterless one leaves both members null.
 */
using System.Runtime.Serialization;

namespace PartCatalog.Contracts.Fault;

[DataContract(Namespace = Constants.ContractNamespace)]
public class BaseFault
{
    public BaseFault()
    {
    }

    public BaseFault(string message, string operation = "OTHER")
    {
        Message = message;
        Operation = operation;
    }

    [DataMember]
    public string Operation { get; set; }

    [DataMember]
    public string Message { get; set; }
}
