/*
 * Groups extra-data parameters under an id and a name by listing their parameter ids, not the
 * items themselves.
 */
using System.Collections.Generic;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{    
    public class PartExtraDataItemGroup
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public List<string> ParameterIds { get; set; }
    }
}
