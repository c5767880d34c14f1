/*
 * Validates board outline clearance data by comparing two properties, Minimum and the
 * clearance-by-object-type matrix, each with the MoreThan pattern unless the caller passes its own
 * pattern. It also registers a comparator for the matrix dictionary that receives NeedsComparison
 * as a filter, so entries that involve panel or board outline object types are not compared.
 */
using Melnotro.ConstraintsManager.Comparison.Engine.Comparators;
using Melnotro.ConstraintsManager.Comparison.Implementation;
using Melnotro.ConstraintsManager.Comparison.Interfaces;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Rules.Manufacturing;
using Melnotro.ConstraintsManager.Validation.Validators;
using System.Collections.Generic;

namespace Melnotro.ConstraintsManager.Validation.Implementation.Rules
{
    public class BoardOutlineClearanceValidator : ComparisonValidator<BoardOutlineClearanceData>
    {
        public BoardOutlineClearanceValidator(ValidationConfig config)
            :base(config)
        {}

        public BoardOutlineClearanceValidator(ValidationConfig config, ComparisonPattern comparisonPattern)
            : base(config, comparisonPattern)
        {
        }

        protected override IEnumerable<ValidationProperty> GetDefaultPropertySet()
        {
            return new ValidationProperty[] {
                new ValidationProperty("Minimum", ComparisonPattern.MoreThan),
                new ValidationProperty("ClearanceByObjectTypeMatrix", ComparisonPattern.MoreThan)
            };
        }

        protected override void RegisterCustomPropertyComparators(ComparatorsFactory factory)
        {
            base.RegisterCustomPropertyComparators(factory);
            // The base comparators are registered first; the matrix comparator is then added for
            // the exact dictionary type that holds the matrix.
            factory.RegisterObjectComparator(typeof(Dictionary<ClearanceKey, ClearanceByTypeData>), new ClearanceByObjectTypeMatrixComparator(factory, NeedsComparison));
        }

        private HashSet<ObjectClearanceType> NotAvailableClearanceTypes
        {
            get
            {
                // A new set is built on every read, so each NeedsComparison call allocates one.
                return new HashSet<ObjectClearanceType>() { ObjectClearanceType.BoardOutlineClearance, ObjectClearanceType.Panel, ObjectClearanceType.PanelHoles, ObjectClearanceType.PanelCutouts, ObjectClearanceType.PanelText, ObjectClearanceType.PanelUtility };
            }
        }

        private bool NeedsComparison(Dictionary<ClearanceKey, ClearanceByTypeData> obj, object parent, ClearanceKey key)
        {
            // An entry is compared only when neither type in its key is in the excluded set; for
            // example, a key whose ClearanceType1 is Panel is skipped whatever its second type is.
            // The obj and parent arguments are not used.
            return !NotAvailableClearanceTypes.Contains(key.ClearanceType1) && !NotAvailableClearanceTypes.Contains(key.ClearanceType2);
        }
    }
}
