/*
 * Validates hole-to-hole clearance rules with the shared comparison validator. The clearance
 * distance is compared by order, and the stacked micro-via setting is compared only for
 * inequality.
 */
using Melnotro.ConstraintsManager.Comparison.Interfaces;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Validation.Validators;

namespace Melnotro.ConstraintsManager.Validation.Implementation.Rules;

public class HoleToHoleClearanceValidator : ComparisonValidator<HoleToHoleClearanceData>
{
    public HoleToHoleClearanceValidator(ValidationConfig config) : base(config)
    {
    }

    public HoleToHoleClearanceValidator(ValidationConfig config, ComparisonPattern comparisonPattern) : base(config, comparisonPattern)
    {
    }

    /// <summary>
    /// Clearance uses MoreThan. AllowStackedMicroVia uses NotEqual, so only a differing value is
    /// compared for it, not a larger or smaller one.
    /// </summary>
    protected override IEnumerable<ValidationProperty> GetDefaultPropertySet()
    {
        return new[]
        {
            new ValidationProperty(nameof(HoleToHoleClearanceData.Clearance), ComparisonPattern.MoreThan),
            new ValidationProperty(nameof(HoleToHoleClearanceData.AllowStackedMicroVia), ComparisonPattern.NotEqual),
        };
    }
}
