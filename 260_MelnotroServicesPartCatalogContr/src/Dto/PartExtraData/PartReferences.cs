using System.Collections.Generic;
using Melnotro.Services.PartCatalog.Contracts.Dto.Common;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{
    /// <summary>
    /// Where a part is described: its overview page and datasheets.
    /// </summary>
    public class PartReferences
    {
        public string OverviewUrl { get; set; }

        public IReadOnlyList<DocumentReference> Datasheets { get; set; }

        public string Manufacturer { get; set; }

        public string PartNumber { get; set; }

        public string Description { get; set; }

        public string Category { get; set; }
    }
}
