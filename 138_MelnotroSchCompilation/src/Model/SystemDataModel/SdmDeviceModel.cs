/*
 * Serializable device model identified by a required "mpn" string, carrying its peripherals, its
 * ports and a board name; Mpn must be set by initializers and present in JSON.
 */
using System.Text.Json.Serialization;

namespace Melnotro.Sch.Compilation.Model.SystemDataModel;

public class SdmDeviceModel : SdmIdentifiableObject
{
    [JsonPropertyName("mpn")]
    public required string Mpn { get; init; }

    [JsonPropertyName("peripherals")]
    public SdmDeviceModelPeripheral[] Peripherals { get; init; }

    [JsonPropertyName("ports")]
    public SdmDeviceModelPort[] Ports { get; init; }

    [JsonPropertyName("boardName")]
    public string BoardName { get; init; }
}
