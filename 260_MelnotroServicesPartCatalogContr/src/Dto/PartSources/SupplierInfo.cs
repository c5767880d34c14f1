using System;
using System.Collections.Generic;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartSources
{
    /// <summary>
    /// Supplier entry with its known alternate names.
    /// </summary>
    public class SupplierInfo
    {
        public long SupplierId { get; set; }

        public string SupplierName { get; set; }

        /// <summary>
        /// Preferred supplier: manually set or customized or calculated.
        /// </summary>
        public bool IsPreferred { get; set; }

        /// <summary>
        /// Defaults to an empty array so readers need no null check unless a caller assigns null.
        /// </summary>
        public IReadOnlyCollection<string> Aliases { get; set; } = Array.Empty<string>();
    }
}
