using System;
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Services.PartCatalog.Contracts.Validation;

/// <summary>
/// Indicate that this attribute is a unique ID from technical records (i.e. manufacturer's SKU).
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Property)]
public class PartIdAttribute : MaxLengthAttribute
{
    /// <summary>
    /// Same 100-character cap as part numbers and manufacturer names; null values still pass this
    /// check.
    /// </summary>
    private const int MaxValueLength = 100;

    public PartIdAttribute() : base(MaxValueLength)
    {
    }
}
