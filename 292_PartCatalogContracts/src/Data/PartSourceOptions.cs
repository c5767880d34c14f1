/*
 * Stores the option data and interval for one part source. Once an instance has been deserialized,
 * Data is never null.
 */
using System.Runtime.Serialization;

namespace PartCatalog.Contracts.Data;

[DataContract(Namespace = Constants.ContractNamespace)]
public class PartSourceOptions
{
    [DataMember]
    public string Guid { get; set; }

    [DataMember]
    public string PartSourceGuid { get; set; }

    [DataMember]
    public string Data { get; set; }

    [DataMember]
    public int? Interval { get; set; }

    /// <summary>
    /// Runs after the serializer has filled the members and turns a missing or null Data into an
    /// empty string. Instances built in code skip this hook and can still hold null.
    /// </summary>
    [OnDeserialized]
    private void OnDeserialized(StreamingContext c)
    {
        Data = Data ?? string.Empty;
    }
}
