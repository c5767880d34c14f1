/*
 * Describes one supplier's offer for a part: SKU, link, last update, prices, stock and packaging.
 * The type has no constructor, so every list stays null until it is set or deserialized.
 */
using System.Runtime.Serialization;

namespace PartCatalog.Contracts.Data;

[DataContract(Namespace = Constants.ContractNamespace)]
public class SupplierPart
{
    [DataMember]
    public string SupplierName { get; set; }

    [DataMember]
    public string Sku { get; set; }

    [DataMember]
    public string Currency { get; set; }

    [DataMember]
    public string SupplierUrl { get; set; }

    /// <summary>
    /// LastUpdatedAt and LastUpdated are separate members; nothing in this type keeps the text in
    /// step with the nullable date.
    /// </summary>
    [DataMember]
    public DateTime? LastUpdatedAt { get; set; }

    [DataMember]
    public string LastUpdated { get; set; }

    [DataMember]
    public List<PriceItem> PriceItems { get; set; }

    [DataMember]
    public List<StockItem> StockItems { get; set; }

    [DataMember]
    public int AvailableQuantity { get; set; }
    
    [DataMember]
    public List<string> Packaging { get; set; }
}
