/*
 * Peripheral mode given as a name plus its configurations; it extends no base type, so its name is
 * declared here.
 */
using System.Text.Json.Serialization;

namespace Melnotro.Sch.Compilation.Model.SystemDataModel;

public class SdmDeviceModelPeripheralMode
{
    [JsonPropertyName("name")]
    public string Name { get; init; }

    [JsonPropertyName("configurations")]
    public SdmDeviceModelPeripheralConfigurations[] Configurations { get; init; }
}
