/*
 * Named port of a device model with a description, pin and symbolic name, plus arrays of
 * configurations, connections and functions; each function pairs a function name with a peripheral
 * instance string.
 */
using System.Text.Json.Serialization;

namespace Melnotro.Sch.Compilation.Model.SystemDataModel;

public class SdmDeviceModelPort : SdmNamedObject
{
    [JsonPropertyName("description")]
    public string Description { get; init; }

    [JsonPropertyName("pin")]
    public string Pin { get; init; }

    [JsonPropertyName("symbolicName")]
    public string SymbolicName { get; init; }

    [JsonPropertyName("configurations")]
    public SdmDeviceModelPortConfiguration[] Configurations { get; init; }

    [JsonPropertyName("connections")]
    public SdmDeviceModelPortConnection[] Connections { get; init; }

    [JsonPropertyName("functions")]
    public SdmDeviceModelPortFunction[] Functions { get; init; }
}
