namespace Melnotro.Services.Bom.Client
{
    using System = global::System;
    using Newtonsoft.Json;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public enum ManufacturerPartSearchType
    {
        [System.Runtime.Serialization.EnumMember(Value = "unknown")]
        Unknown = 0,

        [System.Runtime.Serialization.EnumMember(Value = "mpn")]
        Mpn = 1,

        [System.Runtime.Serialization.EnumMember(Value = "partialMpn")]
        PartialMpn = 2,

        [System.Runtime.Serialization.EnumMember(Value = "fuzzyMpn")]
        FuzzyMpn = 3,

        [System.Runtime.Serialization.EnumMember(Value = "smartDescription")]
        SmartDescription = 4,

        [System.Runtime.Serialization.EnumMember(Value = "keyword")]
        Keyword = 5,

        [System.Runtime.Serialization.EnumMember(Value = "fullContextKeyword")]
        FullContextKeyword = 6,

        [System.Runtime.Serialization.EnumMember(Value = "exactWithManufacturer")]
        ExactWithManufacturer = 7,
    }
}
