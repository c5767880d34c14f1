using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto
{
    /// <summary>
    /// Same shape as PartsResult, but it carries parts with their part choice details.
    /// </summary>
    public class PartsWithPartChoiceInfoResult : ResultBase
    {
        /// <summary>
        /// Null if success is 'false'
        /// </summary>
        public IList<ManufacturerPartWithPartChoiceInfo> ManufacturerPartsPartChoiceInfo { get; set; }

        /// <summary>
        /// The number of parts available upon the request.
        /// </summary>
        public int TotalFound { get; set; }

        public static PartsWithPartChoiceInfoResult CreateEmpty() => new PartsWithPartChoiceInfoResult { ManufacturerPartsPartChoiceInfo = new List<ManufacturerPartWithPartChoiceInfo>(), TotalFound = 0 };

        /// <summary>
        /// Needs a non-null list on this instance, as CreateEmpty gives. TotalFound adds up across
        /// merges, e.g. 3 plus 5 gives 8.
        /// </summary>
        public void Merge(PartsWithPartChoiceInfoResult other)
        {
            ManufacturerPartsPartChoiceInfo.AddRange(other.ManufacturerPartsPartChoiceInfo);
            TotalFound += other.TotalFound;
        }
    }
}
