/*
 * One pin assignment within a peripheral configuration: the function served, the pin's name and
 * value, and the port and port name, all kept as plain strings.
 */
using System.Text.Json.Serialization;

namespace Melnotro.Sch.Compilation.Model.SystemDataModel;

public class SdmDeviceModelPeripheralPinConfigs
{
    [JsonPropertyName("function")]
    public string Function { get; init; }

    [JsonPropertyName("pinName")]
    public string PinName { get; init; }

    [JsonPropertyName("pinValue")]
    public string PinValue { get; init; }

    [JsonPropertyName("port")]
    public string Port { get; init; }

    [JsonPropertyName("portName")]
    public string PortName { get; init; }
}
