using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{
    /// <summary>
    /// Extra attributes of a parameter, used by the UI and export.
    /// </summary>
    public class PartExtraDataParameterAttributes
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        [JsonConverter(typeof(StringEnumConverter))]
        public PartExtraDataParameterCategory? Category { get; set; }

        /// <summary>
        /// Is true only if it's possible to include ALL the sub-parameters into the Component Parameters tab and they will be contained in and exported with the project.
        /// </summary>
        public bool CanApplyAsComponentParameter { get; set; }

        /// <summary>
        /// If true it means that this parameter is not available for implicit calls over the catalog-proxy API, it may require additional settings or user actions. 
        /// </summary>
        public bool NotAvailableForImplicitCall { get; set; }

        /// <summary>
        /// Used for UI. String by default.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public PartExtraDataParameterDataType DataType { get; set; } = PartExtraDataParameterDataType.String;
    }
}
