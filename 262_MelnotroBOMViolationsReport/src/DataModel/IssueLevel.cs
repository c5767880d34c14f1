/*
 * Report severity levels, serialized as their member names.
 */
using System.Runtime.Serialization;

namespace Melnotro.BOM.ViolationsReport.DataModel
{
    /// <summary>
    /// BOM levels None and Info never reach this mapping.
    /// </summary>
    [DataContract(Name = nameof(IssueLevel), Namespace = "")]
    public enum IssueLevel
    {
        [EnumMember(Value = nameof(Warning))]
        Warning = 0,

        [EnumMember(Value = nameof(Error))]
        Error = 1,

        [EnumMember(Value = nameof(FatalError))]
        FatalError = 2,
    }
}
