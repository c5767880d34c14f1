/*
 * Function a port can serve, naming the peripheral instance that provides it, both as strings.
 */
using System.Text.Json.Serialization;

namespace Melnotro.Sch.Compilation.Model.SystemDataModel;

public class SdmDeviceModelPortFunction
{
    [JsonPropertyName("name")]
    public string Name { get; init; }

    [JsonPropertyName("peripheralInstance")]
    public string PeripheralInstance { get; init; }
}
