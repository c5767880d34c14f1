// ReSharper disable InconsistentNaming
using System.Text.Json.Serialization;

#pragma warning disable CS8618

namespace Melnotro.Sch.Compilation.Model.SystemDataModel;

/// <summary>
/// Top-level serializable model combining one functional model with arrays of device, software and
/// hardware models, each bound to a camelCase JSON name.
/// </summary>
public class SdmContent : SdmNamedObject
{
    [JsonPropertyName("functionalModel")]
    public SdmFunctionalModel FunctionalModel { get; init; }

    [JsonPropertyName("deviceModels")]
    public SdmDeviceModel[] DeviceModels { get; init; }

    [JsonPropertyName("softwareModels")]
    public SdmSoftwareModel[] SoftwareModels { get; init; }

    [JsonPropertyName("hardwareModels")]
    public SdmHardwareModel[] HardwareModels { get; init; }

    /// <summary>
    /// Marked required, so object initializers must set it and System.Text.Json deserialization
    /// fails when "version" is absent; the other properties declared here stay null instead.
    /// </summary>
    [JsonPropertyName("version")]
    public required int Version { get; init; }

    [JsonPropertyName("schemaVersion")]
    public string SchemaVersion { get; init; }
}
