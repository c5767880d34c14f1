/*
 * Search request that adds manufacturer part keys to look up and a part source given by GUID and
 * by type as text.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData
{
    public class SearchPartsByManufacturerPartNumberRequest : PartSearchRequestBase
    {
        public SearchPartsByManufacturerPartNumberRequest() { }

        public IReadOnlyCollection<ManufacturerPartKey> ManufacturerPartKeys { get; set; }

        public string PartSourceGuid { get; set; }

        public string PartSourceType { get; set; }
    }
}
