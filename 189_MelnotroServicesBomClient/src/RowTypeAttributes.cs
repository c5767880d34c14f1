using Newtonsoft.Json;

namespace Melnotro.Services.Bom.Client
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public class RowTypeAttributes 
    {
        [Newtonsoft.Json.JsonProperty("undefined", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GridColumnAttributesBaseModel Undefined { get; set; }

        [Newtonsoft.Json.JsonProperty("uploaded", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GridColumnAttributesBaseModel Uploaded { get; set; }

        [Newtonsoft.Json.JsonProperty("manuallyAdded", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GridColumnAttributesBaseModel ManuallyAdded { get; set; }

        [Newtonsoft.Json.JsonProperty("fromSources", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GridColumnAttributesBaseModel FromSources { get; set; }

        [Newtonsoft.Json.JsonProperty("consolidated", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GridColumnAttributesBaseModel Consolidated { get; set; }
    }
}
