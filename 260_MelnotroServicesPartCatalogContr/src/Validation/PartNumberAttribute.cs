using System;
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Services.PartCatalog.Contracts.Validation;

/// <summary>
/// Indicate that this attribute is a part number.
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Property)]
public class PartNumberAttribute : MaxLengthAttribute
{
    /// <summary>
    /// MaxLength counts characters of a string, so a 101-character part number fails validation.
    /// </summary>
    private const int MaxValueLength = 100;

    public PartNumberAttribute() : base(MaxValueLength)
    {
    }
}
