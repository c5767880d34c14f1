/*
 * Named peripheral instance with a unit, an interface type and its available modes, each bound to
 * a camelCase JSON property.
 */
using System.Text.Json.Serialization;

namespace Melnotro.Sch.Compilation.Model.SystemDataModel;

public class SdmDeviceModelPeripheralInstance : SdmNamedObject
{
    [JsonPropertyName("unit")]
    public string Unit { get; init; }

    [JsonPropertyName("interfaceType")]
    public string InterfaceType { get; init; }

    [JsonPropertyName("modes")]
    public SdmDeviceModelPeripheralMode[] Modes { get; init; }
}
