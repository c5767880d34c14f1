using System;
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Services.PartCatalog.Contracts.Validation
{
    /// <summary>
    /// Validates that Guid isn't empty
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Parameter)]
    public class NotEmptyGuidAttribute : ValidationAttribute
    {
        /// <summary>
        /// The {0} placeholder is filled with the member display name.
        /// </summary>
        public const string DefaultErrorMessage = "The {0} field must not be empty.";

        public NotEmptyGuidAttribute()
            : base(DefaultErrorMessage)
        {
        }

        /// <summary>
        /// Checks that value is not empty
        /// </summary>
        /// <param name="value">Object to check</param>
        /// <returns>True, if value null or not empty. False, if value is empty</returns>
        public override bool IsValid(object? value)
        {
            // Null passes so that nullable Guid members can be left unset.
            if (value == null)
            {
                return true;
            }
            
            // Values that are not Guid, including GUID strings, always pass; only Guid.Empty
            // fails.
            return !(value is Guid id) || id != Guid.Empty;
        }
    }
}
