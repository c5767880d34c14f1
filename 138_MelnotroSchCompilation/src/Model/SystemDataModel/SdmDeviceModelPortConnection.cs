/*
 * Identifiable port connection whose name comes from the "dm_PortConnection_name" JSON key, not
 * "name".
 */
using System.Text.Json.Serialization;

namespace Melnotro.Sch.Compilation.Model.SystemDataModel;

public class SdmDeviceModelPortConnection : SdmIdentifiableObject
{
    [JsonPropertyName("dm_PortConnection_name")]
    public string Name { get; init; }
}
