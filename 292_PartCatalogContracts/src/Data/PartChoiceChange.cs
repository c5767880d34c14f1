/*
 * Pairs a part choice with the action to apply to it, such as adding it or removing it.
 */
using System.Runtime.Serialization;

namespace PartCatalog.Contracts.Data;

[DataContract(Namespace = Constants.ContractNamespace)]
public class PartChoiceChange
{
    [DataMember]
    public ActionPartChoice Action { get; set; }

    [DataMember]
    public PartChoice PartChoice { get; set; }
}
