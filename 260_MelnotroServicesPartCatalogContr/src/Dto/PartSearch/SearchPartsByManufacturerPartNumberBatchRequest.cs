/*
 * Searches for a batch of manufacturer part keys, optionally limited to one part source by GUID or
 * type string, with paging and options inherited from PartSearchRequestBase.
 */
using Melnotro.Services.PartCatalog.Contracts.Dto.Common;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartSearch
{
    public class SearchPartsByManufacturerPartNumberBatchRequest : PartSearchRequestBase
    {
        /// <summary>
        /// The MaxLength(100) limit applies only when data-annotation validation runs.
        /// </summary>
        [MaxLength(100)]
        public IReadOnlyCollection<ManufacturerPartKey> ManufacturerPartKeys { get; set; }

        public string? PartSourceGuid { get; set; }

        /// <summary>
        /// <see cref="Melnotro.Services.PartCatalog.Contracts.Dto.PartSources.PartSourceType"/> as string.
        /// </summary>
        public string? PartSourceType { get; set; }
    }
}
