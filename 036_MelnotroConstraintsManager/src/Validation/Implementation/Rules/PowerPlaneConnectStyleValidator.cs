/*
 * Validates power plane connect style rules with the shared comparison validator. It uses the same
 * two properties, in the same direction, as the polygon connect style validator.
 */
using Melnotro.ConstraintsManager.Comparison.Interfaces;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Validation.Validators;

namespace Melnotro.ConstraintsManager.Validation.Implementation.Rules;

public class PowerPlaneConnectStyleValidator : ComparisonValidator<PowerPlaneConnectStyleData>
{
    public PowerPlaneConnectStyleValidator(ValidationConfig config) : base(config)
    {
    }

    public PowerPlaneConnectStyleValidator(ValidationConfig config, ComparisonPattern comparisonPattern) : base(config, comparisonPattern)
    {
    }

    /// <summary>
    /// AirGap and ConductorWidth are both compared with MoreThan. These two properties are the
    /// whole default set for power plane connect style data.
    /// </summary>
    protected override IEnumerable<ValidationProperty> GetDefaultPropertySet()
    {
        return new[]
        {
            new ValidationProperty(nameof(PowerPlaneConnectStyleData.AirGap), ComparisonPattern.MoreThan),
            new ValidationProperty(nameof(PowerPlaneConnectStyleData.ConductorWidth), ComparisonPattern.MoreThan),
        };
    }
}
