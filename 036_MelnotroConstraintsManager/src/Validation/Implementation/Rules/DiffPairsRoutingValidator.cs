/*
 * Validates diff-pair routing rules with the shared comparison validator. This class only chooses
 * which properties are compared and in which direction.
 */
using Melnotro.ConstraintsManager.Comparison.Interfaces;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Validation.Validators;

namespace Melnotro.ConstraintsManager.Validation.Implementation.Rules;

public class DiffPairsRoutingValidator : ComparisonValidator<DiffPairsRoutingData>
{
    public DiffPairsRoutingValidator(ValidationConfig config) : base(config)
    {
    }

    public DiffPairsRoutingValidator(ValidationConfig config, ComparisonPattern comparisonPattern) : base(config, comparisonPattern)
    {
    }

    /// <summary>
    /// MinimumGap and MinimumWidth are both compared with MoreThan, so the two minimum values are
    /// checked in the same direction.
    /// </summary>
    protected override IEnumerable<ValidationProperty> GetDefaultPropertySet()
    {
        return new[]
        {
            new ValidationProperty(nameof(DiffPairsRoutingData.MinimumGap), ComparisonPattern.MoreThan),
            new ValidationProperty(nameof(DiffPairsRoutingData.MinimumWidth), ComparisonPattern.MoreThan),
        };
    }
}
