using Melnotro.Services.PartCatalog.Contracts.Dto.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartSources
{
    /// <summary>
    /// A configured source of parts as returned to clients.
    /// </summary>
    public class PartSource
    {
        public string Guid { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public bool IsActive { get; set; }

        public PartSourceType PartSourceType { get; set; }

        /// <summary>
        /// Unique human readable id per part source.
        /// Could be used in request to search for parts using this part source.
        /// </summary>
        public string Hrid { get; set; }

        /// <summary>
        /// Source-specific settings; Data holds a serialized string.
        /// </summary>
        public PartSourceOptions Options { get; set; }

        public OutboundTrafficControlState OutboundTraffic { get; set; }

        /// <summary>
        /// Written as null rather than left out when the source has no custom pricing providers.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public IReadOnlyList<CustomPricingProviderInfo>? CustomPricingProviders { get; set; }

        public string EditUrl { get; set; }
    }
}
