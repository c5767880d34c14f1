/*
 * Validates silk-to-solder-mask clearance rules with the shared comparison validator. It combines
 * one ordered distance check with one inequality check on the mode setting.
 */
using Melnotro.ConstraintsManager.Comparison.Interfaces;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Validation.Validators;

namespace Melnotro.ConstraintsManager.Validation.Implementation.Rules;

public class SilkToSolderMaskClearanceValidator : ComparisonValidator<SilkToSolderMaskClearanceData>
{
    public SilkToSolderMaskClearanceValidator(ValidationConfig config) : base(config)
    {
    }

    public SilkToSolderMaskClearanceValidator(ValidationConfig config, ComparisonPattern comparisonPattern) : base(config, comparisonPattern)
    {
    }

    /// <summary>
    /// Clearance uses MoreThan. Mode uses NotEqual, so the mode counts only as matching or
    /// differing, and is never ordered.
    /// </summary>
    protected override IEnumerable<ValidationProperty> GetDefaultPropertySet()
    {
        return new[]
        {
            new ValidationProperty(nameof(SilkToSolderMaskClearanceData.Clearance), ComparisonPattern.MoreThan),
            new ValidationProperty(nameof(SilkToSolderMaskClearanceData.Mode), ComparisonPattern.NotEqual),
        };
    }
}
