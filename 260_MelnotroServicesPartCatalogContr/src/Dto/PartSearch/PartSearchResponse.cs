/*
 * Reports one part source's search outcome: the name, GUID and type of the source that answered,
 * the total hit count and offset for paging, a success flag or an error message, and the
 * manufacturer parts found.
 */
using System.Collections.Generic;
using Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartSources;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartSearch
{
    public class PartSearchResponse
    {
        public string PartSourceName { get; set; }

        public string PartSourceGuid { get; set; }

        public PartSourceType PartSourceType { get; set; }

        /// <summary>
        /// This is a long, unlike the int Offset and PageSize on the request.
        /// </summary>
        public long TotalNumber { get; set; }

        public long Offset { get; set; }

        public string ErrorMessage { get; set; }

        public bool IsSuccess { get; set; }

        // ManufacturerPart or SupplierPart
        public List<ManufacturerPart> ManufacturerParts { get; set; }
    }
}
