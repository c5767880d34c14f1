/*
 * Gives one price that applies when buying at least BreakQuantity units, with its location and
 * currency.
 */
using System.Runtime.Serialization;

namespace PartCatalog.Contracts.Data;

[DataContract(Namespace = Constants.ContractNamespace)]
public class PriceItem
{
    [DataMember]
    public int BreakQuantity { get; set; }

    [DataMember]
    public decimal Price { get; set; }

    [DataMember]
    public string Location { get; set; }

    [DataMember]
    public string Currency { get; set; }
}
