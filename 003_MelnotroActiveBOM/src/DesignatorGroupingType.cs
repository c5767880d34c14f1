using System.Runtime.Serialization;

namespace Melnotro.ActiveBOM
{
    /// <summary>
    /// The serialized names are short tokens that differ from the member names; keep both the
    /// tokens and the numbers stable.
    /// </summary>
    [DataContract]
    public enum DesignatorGroupingType : byte
    {
        [EnumMember(Value="No")]NoGrouping = 0,
        [EnumMember(Value="Dash")]DashBetweenDesignators = 1,
        [EnumMember(Value="Dots")]DotsBetweenDesignators = 2,
        [EnumMember(Value="Dash2")]DashBetweenNumbers = 3
    }
}
