/*
 * Wraps the list of extra-data providers, each carrying its items and item groups.
 */
using System.Collections.Generic;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{
    public class GetPartExtraDataResponse
    {
        public List<PartExtraDataProvider> Providers { get; set; }
    }
}
