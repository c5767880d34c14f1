/*
 * Validates clearance rules through the shared comparison validator, comparing only the
 * clearance-by-object-type matrix. It registers a dedicated dictionary comparator for the matrix.
 * That comparator is given NeedsComparison, which skips every matrix entry whose key involves a
 * clearance type listed in NotAvailableClearanceTypes.
 */
using Melnotro.ConstraintsManager.Comparison.Engine.Comparators;
using Melnotro.ConstraintsManager.Comparison.Implementation;
using Melnotro.ConstraintsManager.Comparison.Interfaces;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Rules.Manufacturing;
using Melnotro.ConstraintsManager.Validation.Validators;

namespace Melnotro.ConstraintsManager.Validation.Implementation.Rules;

public class ClearanceValidator : ComparisonValidator<ClearanceData>
{
    public ClearanceValidator(ValidationConfig config) : base(config)
    {
    }

    public ClearanceValidator(ValidationConfig config, ComparisonPattern comparisonPattern) : base(config, comparisonPattern)
    {
    }

    /// <summary>
    /// The matrix is the only property compared by default. It is checked with MoreThan and
    /// displayed as "Minimum".
    /// </summary>
    protected override IEnumerable<ValidationProperty> GetDefaultPropertySet()
    {
        return new[]
        {
            new ValidationProperty(nameof(ClearanceData.ClearanceByObjectTypeMatrix), ComparisonPattern.MoreThan){DisplayName = "Minimum"},
        };
    }

    protected override void RegisterCustomPropertyComparators(ComparatorsFactory factory)
    {
        base.RegisterCustomPropertyComparators(factory);
        
        // The base registrations run first. The matrix comparator is then registered for the exact
        // dictionary type of the matrix, with NeedsComparison as its per-entry filter.
        factory.RegisterObjectComparator(typeof(Dictionary<ClearanceKey, ClearanceByTypeData>), 
                    new ClearanceByObjectTypeMatrixComparator(factory, NeedsComparison));
    }

    /// <summary>
    /// A new set is built on every read, so each call to NeedsComparison allocates one.
    /// </summary>
    private HashSet<ObjectClearanceType> NotAvailableClearanceTypes
    {
        get
        {
            return new HashSet<ObjectClearanceType>
            {
                ObjectClearanceType.DielObjectType,
                ObjectClearanceType.SilkScreenOverComponents,
                ObjectClearanceType.PasteMaskExpansion,
                ObjectClearanceType.PlaneEletricalConnect,
                ObjectClearanceType.PlaneThermalConnect,
                ObjectClearanceType.PolygonConnectEntryForDiffPair,
            };
        }
    }

    /// <summary>
    /// An entry is compared only when neither clearance type in its key is in the excluded set. For
    /// example, a key pairing PasteMaskExpansion with any other type returns false and is skipped.
    /// The dictionary and parent arguments do not affect the result.
    /// </summary>
    private bool NeedsComparison(Dictionary<ClearanceKey, ClearanceByTypeData> obj, object parent, ClearanceKey key)
    {
        return !NotAvailableClearanceTypes.Contains(key.ClearanceType1) &&
               !NotAvailableClearanceTypes.Contains(key.ClearanceType2);
    }
}
