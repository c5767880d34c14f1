using System;
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Services.PartCatalog.Contracts.Validation;

/// <summary>
/// Indicate that this attribute is manufacturer's name.
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Property)]
public class ManufacturerNameAttribute : MaxLengthAttribute
{
    /// <summary>
    /// Inherited MaxLength rule, so null passes and only longer strings fail; 100 characters at
    /// most.
    /// </summary>
    private const int MaxValueLength = 100;

    public ManufacturerNameAttribute() : base(MaxValueLength)
    {
    }
}
