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
        [EnumMember(Value="Dash2")]DashBetweenNumbers = 3,
        // The names the ActiveBOM (002) reads the groupings under (R1-R3, R1...R3, R1-3), and its
        // flat designators of alternates.
        None = NoGrouping,
        Range = DashBetweenDesignators,
        PrefixRange = DotsBetweenDesignators,
        SuffixRange = DashBetweenNumbers,
        [EnumMember(Value="Flatten")]Flatten = 4
    }
}
