/*
 * Validates hole size rules with the shared comparison validator. The class only declares which
 * two bounds are compared by default and in which direction.
 */
using Melnotro.ConstraintsManager.Comparison.Interfaces;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Validation.Validators;

namespace Melnotro.ConstraintsManager.Validation.Implementation.Rules;

public class HoleSizeValidator : ComparisonValidator<HoleSizeData>
{
    public HoleSizeValidator(ValidationConfig config) : base(config)
    {
    }

    public HoleSizeValidator(ValidationConfig config, ComparisonPattern comparisonPattern) : base(config, comparisonPattern)
    {
    }

    /// <summary>
    /// The two bounds are checked in opposite directions: Minimum uses MoreThan and Maximum uses
    /// LessThan.
    /// </summary>
    protected override IEnumerable<ValidationProperty> GetDefaultPropertySet()
    {
        return new[]
        {
            new ValidationProperty(nameof(HoleSizeData.Minimum), ComparisonPattern.MoreThan),
            new ValidationProperty(nameof(HoleSizeData.Maximum), ComparisonPattern.LessThan),
        };
    }
}
