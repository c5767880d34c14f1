/*
 * Functional block carrying the string ids of its hardware components and its own list of ports.
 */
using System.Text.Json.Serialization;

namespace Melnotro.Sch.Compilation.Model.SystemDataModel;

public class SdmFunctionalBlock : SdmParamRefDesignatorObject
{
    [JsonPropertyName("hardwareComponentIds")]
    public string[] HardwareComponentIds { get; init; }

    [JsonPropertyName("ports")]
    public SdmPort[] Ports { get; init; }
}
