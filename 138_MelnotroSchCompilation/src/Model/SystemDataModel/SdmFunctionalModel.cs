/*
 * Functional model holding the functional blocks and the connections between them, whose endpoints
 * refer to blocks and ports by id.
 */
using System.Text.Json.Serialization;

namespace Melnotro.Sch.Compilation.Model.SystemDataModel;

public class SdmFunctionalModel : SdmImplementedObject
{
    [JsonPropertyName("functionalBlocks")]
    public SdmFunctionalBlock[] FunctionalBlocks { get; init; }

    [JsonPropertyName("connections")]
    public SdmConnection[] Connections { get; init; }
}
