/*
 * Searches for a batch of supplier part keys, marked MaxLength(100), optionally limited to one
 * part source by GUID or by its type as a string; paging and options come from
 * PartSearchRequestBase.
 */
using Melnotro.Services.PartCatalog.Contracts.Dto.Common;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartSearch
{
    public class SearchPartsBySupplierPartNumberBatchRequest : PartSearchRequestBase
    {
        [MaxLength(100)]
        public IReadOnlyCollection<SupplierPartKey> SupplierPartKeys { get; set; }

        public string? PartSourceGuid { get; set; }
       
        /// <summary>
        /// <see cref="Melnotro.Services.PartCatalog.Contracts.Dto.PartSources.PartSourceType"/> as string.
        /// </summary>
        public string? PartSourceType { get; set; }
    }
}
