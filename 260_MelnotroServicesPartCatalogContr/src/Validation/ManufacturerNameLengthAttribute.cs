using System;
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Services.PartCatalog.Contracts.Validation
{
    /// <summary>
    /// Indicates the manufacturer name length should not exceed 100 symbols.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Parameter)]
    public class ManufacturerNameLengthAttribute : MaxLengthAttribute
    {
        /// <summary>
        /// Inherited MaxLengthAttribute treats null as valid and limits string length to 100
        /// characters.
        /// </summary>
        private const int MaxValueLength = 100;

        public ManufacturerNameLengthAttribute()
            : base(MaxValueLength)
        {
        }
    }
}
