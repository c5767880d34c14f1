/*
 * Name/value string pair read from a configuration's "pinDependencyConfigs" array, shaped like the
 * parameter type.
 */
using System.Text.Json.Serialization;

namespace Melnotro.Sch.Compilation.Model.SystemDataModel;

public class SdmDeviceModelPeripheralPinDependencyConfigs
{
    [JsonPropertyName("name")]
    public string Name { get; init; }

    [JsonPropertyName("value")]
    public string Value { get; init; }
}
