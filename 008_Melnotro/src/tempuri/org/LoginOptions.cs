using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace tempuri.org;

[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
[DataContract(Name = "LoginOptions", Namespace = "http://tempuri.org/")]
public enum LoginOptions
{
    [EnumMember]
    None = 0,
    [EnumMember]
    KillExistingSession = 1,
    [EnumMember]
    UseSeparateSession = 2
}
