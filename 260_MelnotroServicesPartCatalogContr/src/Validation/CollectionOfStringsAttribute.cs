/*
 * Extends the collection size check with a length rule for each item of a string collection.
 * IsValid first runs the inherited count check and returns its failure unchanged. Only after that
 * does it scan the items, skip nulls, and report the first item whose length falls outside the
 * inclusive range from minValueLength to maxValueLength. Values that are not ICollection<string>
 * pass both checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Melnotro.Services.PartCatalog.Contracts.Validation
{
    /// <summary>
    /// Validates the collection size, and that its items length isn't longer than maxValueLength
    /// and shorter than minValueLength
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class CollectionOfStringsAttribute : CollectionSizeAttribute
    {
        private readonly int minValueLength;
        private readonly int maxValueLength;
        
        
        public CollectionOfStringsAttribute(int minLength, int maxLength, int minValueLength, int maxValueLength) : 
            base(minLength, maxLength)
        {
            // Equal bounds are allowed: 5 and 5 require every non-null item to have exactly five
            // characters. The base constructor has already checked the count bounds.
            if (minValueLength > maxValueLength) 
            {
                throw new ArgumentException(
                    $"{nameof(maxValueLength)} should be greater or equal to than {nameof(minValueLength)}",
                    nameof(maxValueLength));
            }

            this.maxValueLength = maxValueLength;
            this.minValueLength = minValueLength;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            ValidationResult baseIsValid = base.IsValid(value, validationContext);
            if (!ReferenceEquals(baseIsValid, ValidationResult.Success))
                return baseIsValid;

            if (!(value is ICollection<string> items))
                return ValidationResult.Success;

            // With bounds 1 to 3, ["ab", null, "", "abcd"] skips the null and stops at "" (length
            // 0), so only that value is named in the message.
            string? invalidItem = items.FirstOrDefault(
                q => q != null && (q.Length < minValueLength || q.Length > maxValueLength));
            
            if (invalidItem == null)
                return ValidationResult.Success;
            
            return new ValidationResult(
                $"Collection item length should be between {minValueLength} and {maxValueLength}." +
                $" Bad value is '{invalidItem}'."
            );
        }
    }
}
