/*
 * Validates permitted-layers rules with the shared comparison validator. Both layer settings are
 * compared only for inequality.
 */
using Melnotro.ConstraintsManager.Comparison.Interfaces;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Validation.Validators;

namespace Melnotro.ConstraintsManager.Validation.Implementation.Rules;

public class PermittedLayersValidator : ComparisonValidator<PermittedLayersData>
{
    public PermittedLayersValidator(ValidationConfig config) : base(config)
    {
    }

    public PermittedLayersValidator(ValidationConfig config, ComparisonPattern comparisonPattern) : base(config, comparisonPattern)
    {
    }

    /// <summary>
    /// UseTopLayer and UseBottomLayer both use NotEqual, so each is checked only for a differing
    /// value, never for a larger or smaller one.
    /// </summary>
    protected override IEnumerable<ValidationProperty> GetDefaultPropertySet()
    {
        return new[]
        {
            new ValidationProperty(nameof(PermittedLayersData.UseTopLayer), ComparisonPattern.NotEqual),
            new ValidationProperty(nameof(PermittedLayersData.UseBottomLayer), ComparisonPattern.NotEqual),
        };
    }
}
