using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Services.PartCatalog.Contracts.Validation
{
    /// <summary>
    /// Validates that the number of elements in a collection is not greater
    /// than the upper bound and not less than the lower bound.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class CollectionSizeAttribute : ValidationAttribute
    {
        private readonly int minLength;
        private readonly int maxLength;

        /// <summary>
        /// Both bounds are inclusive; equal values require an exact count.
        /// </summary>
        public CollectionSizeAttribute(int minLength, int maxLength)
        {
            if (minLength > maxLength)
            {
                throw new ArgumentException($"{nameof(maxLength)} should be greater or equal to than {nameof(minLength)}",
                    nameof(maxLength));
            }

            this.maxLength = maxLength;
            this.minLength = minLength;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // Null or non-string collections pass; a List<int> is never checked. For bounds 1 to
            // 3, counts 1, 2 and 3 pass and 0 or 4 fail.
            return !(value is ICollection<string> items) || items.Count >= minLength && items.Count <= maxLength
                ? ValidationResult.Success
                : new ValidationResult($"Collection length should be between {minLength} and {maxLength}");
        }
    }
}
