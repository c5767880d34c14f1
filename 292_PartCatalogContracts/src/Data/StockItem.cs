/*
 * Gives the stock quantity held at one named location.
 */
using System.Runtime.Serialization;

namespace PartCatalog.Contracts.Data;

[DataContract(Namespace = Constants.ContractNamespace)]
public class StockItem
{
    [DataMember]
    public string LocationName { get; set; }

    [DataMember]
    public decimal Quantity { get; set; }
}
