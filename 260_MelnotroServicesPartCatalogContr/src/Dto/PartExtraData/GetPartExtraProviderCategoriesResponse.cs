/*
 * Returns a read-only list of extra part categories together with a provider id string.
 */
using System.Collections.Generic;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{
    public class GetPartExtraProviderCategoriesResponse
    {
        public IReadOnlyList<PartExtraPartCategory> Categories { get; set; }

        public string ProviderId { get; set; }
    }
}
