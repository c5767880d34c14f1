/*
 * Searches for a batch of manufacturer part keys that carry aliases, marked MaxLength(100), with a
 * flag for normalized MPN matching and an optional part-source GUID or type string.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Melnotro.Services.PartCatalog.Contracts.Dto.Common;
using Melnotro.Services.PartCatalog.Contracts.Validation;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartSearch
{
    public class SearchPartsByManufacturerPartNumberNormalizedBatchRequest : PartSearchRequestBase
    {
        [MaxLength(100)]
        public IReadOnlyCollection<ManufacturerPartKeyWithAliases> ManufacturerPartKeys { get; set; }

        /// <summary>
        /// Defaults to false when omitted.
        /// </summary>
        public bool NormalizedMpnSearch { get; set; }

        public string? PartSourceGuid { get; set; }

        /// <summary>
        /// <see cref="Melnotro.Services.PartCatalog.Contracts.Dto.PartSources.PartSourceType"/> as string.
        /// </summary>
        public string? PartSourceType { get; set; }
    }
}
