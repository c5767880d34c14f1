using Melnotro.Domain.HealthChecks.Contracts.Converters;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{    
    /// <summary>
    /// One piece of extra part data a provider offers.
    /// </summary>
    public class PartExtraDataItem
    {        
        public string Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public PartExtraDataItemType Type { get; set; }
        
        /// <summary>
        /// Indicates whether the extra part parameter (data) is paid or free for the customer.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public PartExtraParametersPaidLevel PaidLevel { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public PartExtraDataParameterAttributes? ParameterAttributes { get; set; }

        /// <summary>
        /// Indicates how the availability of the parameter can be changed
        /// </summary>
        [JsonConverter(typeof(TolerantEnumConverter))]
        public PartExtraDataAvailabilityEditingMode AvailabilityEditingMode { get; set; }
    }
}
