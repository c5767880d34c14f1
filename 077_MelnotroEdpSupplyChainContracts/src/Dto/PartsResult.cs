using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto
{
    /// <summary>
    /// The part list is null only on failure.
    /// </summary>
    public class PartsResult : ResultBase
    {
        /// <summary>
        /// Null if success is 'false'
        /// </summary>
        public IList<ManufacturerPart> ManufacturerParts { get; set; }

        /// <summary>
        /// The number of parts available upon the request.
        /// </summary>
        public int TotalFound { get; set; }

        public static PartsResult CreateEmpty() => new PartsResult { ManufacturerParts = new List<ManufacturerPart>(), TotalFound = 0 };

        /// <summary>
        /// Needs a non-null ManufacturerParts on this instance, as CreateEmpty gives. TotalFound is
        /// summed across merged results.
        /// </summary>
        public void Merge(PartsResult other)
        {
            ManufacturerParts.AddRange(other.ManufacturerParts);
            TotalFound += other.TotalFound;
        }
    }
}
