using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartSearch
{
    /// <summary>
    /// Lookup by part numbers already normalized, up to 100.
    /// </summary>
    public class SearchPartsByNormalizedMpnsRequest : PartSearchRequestBase
    {
        /// <summary>
        /// Must be in normalized format. Normalize "before" using dedicated method.
        /// </summary>
        [MaxLength(100)]
        public IReadOnlyCollection<string> Mpns { get; set; }

        /// <summary>
        /// Not marked nullable, unlike the other batch requests, but it has no Required check.
        /// </summary>
        public string PartSourceGuid { get; set; }
         
        /// <summary>
        /// <see cref="Melnotro.Services.PartCatalog.Contracts.Dto.PartSources.PartSourceType"/> as string.
        /// </summary>
        public string PartSourceType { get; set; }
    }
}
