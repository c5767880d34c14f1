/*
 * Validates width rules with the shared comparison validator. The class declares the minimum and
 * maximum width properties and compares them in opposite directions.
 */
using Melnotro.ConstraintsManager.Comparison.Interfaces;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Validation.Validators;

namespace Melnotro.ConstraintsManager.Validation.Implementation.Rules;

public class WidthValidator : ComparisonValidator<WidthData>
{
    public WidthValidator(ValidationConfig config) : base(config)
    {
    }

    public WidthValidator(ValidationConfig config, ComparisonPattern comparisonPattern) : base(config, comparisonPattern)
    {
    }

    /// <summary>
    /// Minimum uses MoreThan and Maximum uses LessThan, which matches how hole size bounds are
    /// declared.
    /// </summary>
    protected override IEnumerable<ValidationProperty> GetDefaultPropertySet()
    {
        return new[]
        {
            new ValidationProperty(nameof(WidthData.Minimum), ComparisonPattern.MoreThan),
            new ValidationProperty(nameof(WidthData.Maximum), ComparisonPattern.LessThan),
        };
    }
}
