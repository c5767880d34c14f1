/*
 * Validates solder mask expansion rules with the shared comparison validator. It compares the top
 * and bottom expansion values by order and compares the hole-edge setting only for inequality.
 */
using Melnotro.ConstraintsManager.Comparison.Interfaces;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Validation.Validators;

namespace Melnotro.ConstraintsManager.Validation.Implementation.Rules;

public class SolderMaskExpansionValidator : ComparisonValidator<SolderMaskExpansionData>
{
    public SolderMaskExpansionValidator(ValidationConfig config) : base(config)
    {
    }

    public SolderMaskExpansionValidator(ValidationConfig config, ComparisonPattern comparisonPattern) : base(config, comparisonPattern)
    {
    }

    /// <summary>
    /// Top and Bottom are both compared with MoreThan. FromHoleEdge uses NotEqual, so it is checked
    /// only for a differing value.
    /// </summary>
    protected override IEnumerable<ValidationProperty> GetDefaultPropertySet()
    {
        return new[]
        {
            new ValidationProperty(nameof(SolderMaskExpansionData.Top), ComparisonPattern.MoreThan),
            new ValidationProperty(nameof(SolderMaskExpansionData.Bottom), ComparisonPattern.MoreThan),
            new ValidationProperty(nameof(SolderMaskExpansionData.FromHoleEdge), ComparisonPattern.NotEqual),
        };
    }
}
