/*
 * One end of a connection: a functional block id and a port id, both required when deserializing.
 */
using System.Text.Json.Serialization;

namespace Melnotro.Sch.Compilation.Model.SystemDataModel;

public class SdmEndpoint
{
    [JsonPropertyName("functionalBlockId")]
    public required string FunctionalBlockId { get; init; }

    [JsonPropertyName("portId")]
    public required string PortId { get; init; }
}
