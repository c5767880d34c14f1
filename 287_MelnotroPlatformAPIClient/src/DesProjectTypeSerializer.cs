using System;
using System.CodeDom.Compiler;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace Melnotro.PlatformAPIClient
{
    [GeneratedCode("StrawberryShake", "13.8.1.0")]
    public class DesProjectTypeSerializer
        : IInputValueFormatter
        , ISerializer
        , ILeafValueParser<string, DesProjectType>
    {
        public string TypeName { get; } = "DesProjectType";

        public DesProjectType Parse(string serializedValue)
            => serializedValue switch
            {
                "HARNESS_DESIGN" => DesProjectType.HarnessDesign,
                "NONE" => DesProjectType.None,
                "PCB_PROJECT" => DesProjectType.PcbProject,
                "SYSTEM_DESIGN" => DesProjectType.SystemDesign,
                _ => throw new GraphQLClientException(
                    $"String value '{serializedValue}' can't be converted to enum DesProjectType")
            };

        public object Format(object runtimeValue)
            => runtimeValue switch
            {
                DesProjectType t when t == DesProjectType.HarnessDesign => "HARNESS_DESIGN",
                DesProjectType t when t == DesProjectType.None => "NONE",
                DesProjectType t when t == DesProjectType.PcbProject => "PCB_PROJECT",
                DesProjectType t when t == DesProjectType.SystemDesign => "SYSTEM_DESIGN",
                _ => throw new GraphQLClientException(
                    $"Enum DesProjectType value '{runtimeValue}' can't be converted to string")
            };
    }
}
