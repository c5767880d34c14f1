/*
 * Immutable description of an alternative to a manufacturer part, with its cross-reference type,
 * short type and compatibility rating. All values are fixed by the constructor.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData
{
    public class PartAlternative
    {
        public string ManufacturerName { get; }
        public string Mpn { get; }
        public string CrossType { get; }
        public string CrossTypeShort { get; }
        public double CompatibilityRating { get; }
        public string ImageUrl { get; }
        public string PartPageUrl { get; }
        public string Comments { get; }

        /// <summary>
        /// The last three arguments are optional and default to null. Their order is imageUrl,
        /// comments, partPageUrl, which differs from the property order, so positional callers must
        /// follow the parameter list.
        /// </summary>
        public PartAlternative(
            string manufacturerName,
            string mpn,
            string crossType,
            string crossTypeShort,
            double compatibilityRating,
            string imageUrl = null,
            string comments = null,
            string partPageUrl = null)

        {
            ManufacturerName = manufacturerName;
            Mpn = mpn;
            CrossType = crossType;
            CrossTypeShort = crossTypeShort;
            CompatibilityRating = compatibilityRating;
            ImageUrl = imageUrl;
            Comments = comments;
            PartPageUrl = partPageUrl;
        }
    }
}
