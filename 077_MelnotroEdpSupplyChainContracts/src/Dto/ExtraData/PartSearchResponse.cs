/*
 * Outcome of a part search against one part source. It names the source and its type, reports
 * success or an error message, and holds the manufacturer parts found together with TotalNumber
 * and Offset.
 */
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData
{
    public class PartSearchResponse
    {
        public string PartSourceName { get; set; }

        public string PartSourceGuid { get; set; }

        public PartSourceType PartSourceType { get; set; }

        public long TotalNumber { get; set; }

        public long Offset { get; set; }

        public string ErrorMessage { get; set; }

        public bool IsSuccess { get; set; }

        public List<ManufacturerPart> ManufacturerParts { get; set; }
    }
}
