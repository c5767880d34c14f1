using System;
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Services.PartCatalog.Contracts.Validation
{
    /// <summary>
    /// Indicates the part number length should not exceed 100 symbols.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Parameter)]
    public class PartNumberLengthAttribute : MaxLengthAttribute
    {
        /// <summary>
        /// Inherited MaxLengthAttribute treats null as valid and limits length to 100 characters.
        /// </summary>
        private const int MaxValueLength = 100;

        public PartNumberLengthAttribute()
            : base(MaxValueLength)
        {
        }
    }
}
