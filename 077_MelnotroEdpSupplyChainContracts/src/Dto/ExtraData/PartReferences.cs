using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData
{
    /// <summary>
    /// Holds what a provider returned for a part. Category is plain text here, unlike the
    /// CategoryInfo on ManufacturerPart.
    /// </summary>
    public class PartReferences
    {
        public string OverviewUrl { get; set; }

        public List<DocumentReference> Datasheets { get; set; }

        /// <summary>
        /// Returned manufacturer name. Probably normalized original manufacturer name.
        /// </summary>
        public string Manufacturer { get; set; }

        /// <summary>
        /// Returned manufacturer part number. Probably normalized original manufacturer part number.
        /// </summary>
        public string PartNumber { get; set; }

        /// <summary>
        /// Part Description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Part category.
        /// </summary>
        public string Category { get; set; }
    }
}
