/*
 * Looks up a batch of parts by id, optionally narrowed to one part source by GUID or by its type
 * as a string, with paging and options inherited from PartSearchRequestBase.
 */
using Melnotro.Services.PartCatalog.Contracts.Validation;
using System.Collections.Generic;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartSearch
{
    /// <summary>
    /// The ids are checked by CollectionOfStrings, whereas the key-based batch requests use
    /// MaxLength instead.
    /// </summary>
    public class SearchPartsByIdsBatchRequest : PartSearchRequestBase
    {
        /// <summary>
        /// Either <see cref="Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData.ManufacturerPartData.Id"/>
        /// or <see cref="Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData.SupplierPartData.Id"/>.
        /// </summary>
        [CollectionOfStrings(1, 100, 1, 100)]
        public IReadOnlyCollection<string> PartIds { get; set; }

        public string? PartSourceGuid { get; set; }

        /// <summary>
        /// <see cref="Melnotro.Services.PartCatalog.Contracts.Dto.PartSources.PartSourceType"/> as string.
        /// </summary>
        public string? PartSourceType { get; set; }
    }
}
