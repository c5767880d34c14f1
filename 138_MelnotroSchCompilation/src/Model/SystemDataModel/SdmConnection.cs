/*
 * Serializable connection whose "endpoints" array lists the functional-block ports it links.
 */
using System.Text.Json.Serialization;

namespace Melnotro.Sch.Compilation.Model.SystemDataModel;

public class SdmConnection : SdmParametrizedObject
{
    [JsonPropertyName("endpoints")]
    public SdmEndpoint[] Endpoints { get; init; }
}
