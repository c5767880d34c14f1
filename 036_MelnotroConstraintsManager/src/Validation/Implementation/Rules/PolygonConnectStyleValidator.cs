/*
 * Validates polygon connect style rules with the shared comparison validator. The class declares
 * two properties compared by order.
 */
using Melnotro.ConstraintsManager.Comparison.Interfaces;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Validation.Validators;

namespace Melnotro.ConstraintsManager.Validation.Implementation.Rules;

public class PolygonConnectStyleValidator : ComparisonValidator<PolygonConnectStyleData>
{
    public PolygonConnectStyleValidator(ValidationConfig config) : base(config)
    {
    }

    public PolygonConnectStyleValidator(ValidationConfig config, ComparisonPattern comparisonPattern) : base(config, comparisonPattern)
    {
    }

    /// <summary>
    /// AirGap and ConductorWidth are both compared with MoreThan. They are the only properties in
    /// the default set for polygon connect style data.
    /// </summary>
    protected override IEnumerable<ValidationProperty> GetDefaultPropertySet()
    {
        return new[]
        {
            new ValidationProperty(nameof(PolygonConnectStyleData.AirGap), ComparisonPattern.MoreThan),
            new ValidationProperty(nameof(PolygonConnectStyleData.ConductorWidth), ComparisonPattern.MoreThan),
        };
    }
}
