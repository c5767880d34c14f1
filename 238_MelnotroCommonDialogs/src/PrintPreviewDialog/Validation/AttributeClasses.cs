/*
 * Defines data-annotation attributes that check an integer-valued property, either against another
 * property of the same object read by reflection or against a lower bound of 1. Each attribute
 * parses the value from its string form, so a boxed int and a numeric string both work, and
 * non-numeric text fails with the attribute's message. The compare attributes read their bound
 * from the validated object at check time.
 */
using Melnotro.Common.Dialogs.Properties;

using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Validation
{
    public abstract class CompareWithValidationBaseAttribute : ValidationAttribute
    {
        protected readonly string CompareWithPropertyName;
        
        protected CompareWithValidationBaseAttribute(string compareWithPropertyName, string errorMessage)
        {
            CompareWithPropertyName = compareWithPropertyName;

            ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Looks up the named public property on the validated object's type. If none exists, the
        /// bound becomes default(T), which is 0 for int. A misspelled name therefore makes every
        /// positive value fail LessOrEqualThan and every non-negative value pass MoreOrEqualThan.
        /// The cast unboxes, so the compared property must really be of type T.
        /// </summary>
        protected T GetCompareToValue<T>(ValidationContext validationContext)
        {
            var maxProperty = validationContext.ObjectType.GetProperty(CompareWithPropertyName);

            return maxProperty == null
                ? default(T)
                : (T)maxProperty.GetValue(validationContext.ObjectInstance, null);
        }
    }

    public abstract class LessOrEqualThanAttribute : CompareWithValidationBaseAttribute
    {
        protected LessOrEqualThanAttribute(string propertyName, string errorMessage)
            : base(propertyName, errorMessage)
        {
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var maxValue = GetCompareToValue<int>(validationContext);

            if (!int.TryParse(value.ToString(), out var intValue))
            {
                return new ValidationResult(ErrorMessage);
            }

            // Equality passes: against a bound of 10, the value 10 is valid and 11 returns the
            // error.
            if (intValue > maxValue)
            {
                return new ValidationResult(ErrorMessage);
            }

            return ValidationResult.Success;
        }
    }

    /// <summary>
    /// The two concrete less-or-equal attributes differ only in the message they report.
    /// </summary>
    public class LessOrEqualThanToAttribute : LessOrEqualThanAttribute
    {
        public LessOrEqualThanToAttribute(string maxPropertyName)
            : base(maxPropertyName, Resources.PrintPreviewDialog_PrintersSettings_ValueShouldBeLessOrEqualTo)
        {
        }
    }

    public class LessOrEqualThanPageCountAttribute : LessOrEqualThanAttribute
    {
        public LessOrEqualThanPageCountAttribute(string maxPropertyName)
            : base(maxPropertyName, Resources.PrintPreviewDialog_PrintersSettings_ValueShouldBeLessOrEqualPageCount)
        {
        }
    }

    public class MoreOrEqualThanAttribute : CompareWithValidationBaseAttribute
    {
        public MoreOrEqualThanAttribute(string minPropertyName)
            : base(minPropertyName, Resources.PrintPreviewDialog_PrintersSettings_ValueShouldBeMoreOrEqual)
        {
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var minValue = GetCompareToValue<int>(validationContext);

            if (!int.TryParse(value.ToString(), out var intValue))
            {
                return new ValidationResult(ErrorMessage);
            }

            // A value equal to the minimum passes: with a minimum of 1, the value 1 is valid and 0
            // fails.
            if (intValue < minValue)
            {
                return new ValidationResult(ErrorMessage);
            }

            return ValidationResult.Success;
        }
    }

    public class ShouldBePositiveIntegerAttribute : ValidationAttribute
    {
        public ShouldBePositiveIntegerAttribute()
        {
            ErrorMessage = Resources.PrintPreviewDialog_PrintersSettings_ValueShouldBeInteger;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if (!int.TryParse(value.ToString(), out var intValue))
            {
                return new ValidationResult(ErrorMessage);
            }

            // Zero and negatives fail, so "0" and "-3" give the message while "1" passes.
            if (intValue < 1)
            {
                return new ValidationResult(ErrorMessage);
            }

            return ValidationResult.Success;
        }
    }
}
