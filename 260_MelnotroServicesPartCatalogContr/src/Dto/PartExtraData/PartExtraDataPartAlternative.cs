/*
 * Extends PartAlternative with two read-only cross-type labels and settable comments, and fills
 * both its own fields and inherited ones such as Id, Mpn and CompatibilityRating in its single
 * constructor.
 */
using Melnotro.Services.PartCatalog.Contracts.Dto.Common;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{
    public class PartExtraDataPartAlternative : PartAlternative
    {
        public string? CrossTypeShort { get; }

        public string? CrossType { get; }

        public string? Comments { get; set; }
        
        /// <summary>
        /// The id, manufacturer name, MPN, both cross types and the rating are required arguments;
        /// the image URL, description, comments and part page URL default to null.
        /// </summary>
        public PartExtraDataPartAlternative(string id, string manufacturerName, string mpn,
            string crossType, string crossTypeShort, double compatibilityRating,
            string? imageUrl = null, string? description = null, string? comments = null,
            string? partPageUrl = null)
        {
            Id = id;
            ManufacturerName = manufacturerName;
            Mpn = mpn;
            CrossType = crossType;
            CrossTypeShort = crossTypeShort;
            CompatibilityRating = compatibilityRating;
            ImageUrl = imageUrl;
            Description = description;
            Comments = comments;
            PartPageUrl = partPageUrl;
        }
    }    
}
