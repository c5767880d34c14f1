using System.Runtime.Serialization;

namespace Melnotro.BOM.Catalog
{
    /// <summary>
    /// Origin of a part choice; EnumMember text is the serialized form.
    /// </summary>
    public enum PartSourceType
    {
        /// <summary>
        /// No EnumMember value; it is also the default for a zero value.
        /// </summary>
        Unknown,
        [EnumMember(Value = "Alnevio")]
        Alnevio,
        [EnumMember(Value = "Odbc")]
        Odbc,
        [EnumMember(Value = "Internal")]
        Internal,
        // The sources the BOM repository (022) names.
        [EnumMember(Value = "Files")]
        Files,
        [EnumMember(Value = "Csv")]
        Csv,
        // The sources the system-BOM export (015) names.
        File = Files,
        [EnumMember(Value = "Catalog")]
        Catalog,
        [EnumMember(Value = "Server")]
        Server,
        // The ActiveBOM server's (004) names: the program's own source, and a part choice with no
        // supplier (sourced by the user).
        MelnotroBuiltIn = Internal,
        [EnumMember(Value = "Sourced")]
        Sourced = 7,
    }
}
