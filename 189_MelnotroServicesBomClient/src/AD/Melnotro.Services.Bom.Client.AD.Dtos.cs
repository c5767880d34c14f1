using System.Collections.Generic;
using Newtonsoft.Json;

// The BOM service's AD data: the members its reader (076's BomServiceClient) takes from them.
namespace Melnotro.Services.Bom.Client.AD
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public class BomPropertiesDto
    {
        [JsonProperty("bomGuid", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string BomGuid { get; set; }

        [JsonProperty("pricePerBoard", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? PricePerBoard { get; set; }

        [JsonProperty("totalPrice", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? TotalPrice { get; set; }

        [JsonProperty("totalLines", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? TotalLines { get; set; }

        [JsonProperty("totalQuantity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? TotalQuantity { get; set; }

        [JsonProperty("currency", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public CurrencyDto Currency { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public class CurrencyDto
    {
        [JsonProperty("code", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public class BomDetailsDto
    {
        [JsonProperty("guid", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("stats", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BomStatsDto Stats { get; set; }

        [JsonProperty("bom", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BomDto Bom { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public class BomStatsDto
    {
        [JsonProperty("pricePerBoard", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? PricePerBoard { get; set; }

        [JsonProperty("totalPrice", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? TotalPrice { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public class BomDto
    {
        [JsonProperty("settings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BomSettingsDto Settings { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public class BomSettingsDto
    {
        [JsonProperty("currency", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public CurrencyDto Currency { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public class BomHealthDto
    {
        [JsonProperty("guid", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("categories", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<BomHealthCategoryDto> Categories { get; set; }

        [JsonProperty("items", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<BomItemDto> Items { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public class BomHealthCategoryDto
    {
        [JsonProperty("color", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Color { get; set; }

        [JsonProperty("counter", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Counter { get; set; }

        [JsonProperty("index", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Index { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("url", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Url { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public class BomItemDto
    {
        [JsonProperty("crossProbeUrl", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CrossProbeUrl { get; set; }

        [JsonProperty("designators", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> Designators { get; set; }

        [JsonProperty("mpn", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Mpn { get; set; }

        [JsonProperty("manufacturer", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Manufacturer { get; set; }

        [JsonProperty("isAlternate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsAlternate { get; set; }

        [JsonProperty("issues", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<BomItemIssue> Issues { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public class BomItemIssue
    {
        [JsonProperty("level", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public IssueLevel? Level { get; set; }

        [JsonProperty("summary", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Summary { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public enum IssueLevel
    {
        [System.Runtime.Serialization.EnumMember(Value = @"critical")]
        Critical = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"error")]
        Error = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"warning")]
        Warning = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"info")]
        Info = 3,
    }
}
