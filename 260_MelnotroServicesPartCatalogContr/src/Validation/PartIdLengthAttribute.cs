using System;
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Services.PartCatalog.Contracts.Validation
{
    /// <summary>
    /// Indicates the part id length should not exceed 100 symbols.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Parameter)]
    public class PartIdLengthAttribute : MaxLengthAttribute
    {
        /// <summary>
        /// Inherited MaxLengthAttribute treats null as valid and caps length at 100 characters.
        /// </summary>
        private const int MaxValueLength = 100;

        public PartIdLengthAttribute()
            : base(MaxValueLength)
        {
        }
    }
}
