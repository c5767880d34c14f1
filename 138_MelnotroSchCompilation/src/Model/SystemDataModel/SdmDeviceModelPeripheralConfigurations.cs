/*
 * Identifiable configuration of a peripheral mode holding three JSON arrays: name/value
 * parameters, per-pin configurations and pin-dependency name/value pairs; each stays null when
 * absent from input.
 */
using System.Text.Json.Serialization;

namespace Melnotro.Sch.Compilation.Model.SystemDataModel;

public class SdmDeviceModelPeripheralConfigurations : SdmIdentifiableObject
{
    [JsonPropertyName("parameters")]
    public SdmDeviceModelPeripheralParameter[] Parameters { get; init; }

    [JsonPropertyName("pinConfigs")]
    public SdmDeviceModelPeripheralPinConfigs[] PinConfigs { get; init; }

    [JsonPropertyName("pinDependencyConfigs")]
    public SdmDeviceModelPeripheralPinDependencyConfigs[] PinDependencyConfigs { get; init; }
}
