using System;
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Services.PartCatalog.Contracts.Validation
{
    /// <summary>
    /// Validates that the string doesn't have starting or ending whitespace characters
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Parameter)]
    public class NoLeadingAndEndingWhiteSpacesAttribute : ValidationAttribute
    {
        /// <summary>
        /// The {0} placeholder is filled with the member display name when the message is
        /// formatted.
        /// </summary>
        public const string DefaultErrorMessage = "The {0} field must not have leading or ending whitespaces.";

        public NoLeadingAndEndingWhiteSpacesAttribute() : base(DefaultErrorMessage)
        {
        }

        /// <summary>
        /// Returns a value that indicates whether the specified value is null or does not have a leading
        /// or ending white space character.
        /// </summary>
        /// <returns>
        /// true if the <paramref name="value" /> parameter is null or non leading or ending white space character;
        /// otherwise, false.</returns>
        /// <param name="value">The value to validate.</param>
        public override bool IsValid(object? value)
        {
            // Null and non-string values pass, so pair this with Required when a value must be
            // present.
            if (!(value is string str))
                return true;

            // Trim removes all Unicode whitespace, so " a", "a\t" and " " fail, while "a b" and ""
            // pass.
            return str.Trim() == str;
        }
    }
}
