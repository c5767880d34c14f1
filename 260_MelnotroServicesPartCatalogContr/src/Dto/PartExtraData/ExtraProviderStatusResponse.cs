using Newtonsoft.Json;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{
    /// <summary>
    /// The status of the provider depending on account status and session status
    /// </summary>
    public class ExtraProviderStatusResponse
    {        
        /// <summary>
        /// Error is written as null when there is none, so the key is always present.
        /// </summary>
        public ProviderStatus ProviderStatus { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public ProviderStatusError Error { get; set; }
    }
}
