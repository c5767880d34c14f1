/*
 * Named peripheral of a device model, grouping its instances under "instances".
 */
using System.Text.Json.Serialization;

namespace Melnotro.Sch.Compilation.Model.SystemDataModel;

public class SdmDeviceModelPeripheral : SdmNamedObject
{
    [JsonPropertyName("instances")]
    public SdmDeviceModelPeripheralInstance[] Instances { get; init; }
}
