/*
 * Builds a preview from a clearance constraint set: GetRules picks the set's rules for the base,
 * then the constructor adds one row that pairs the clearance, creepage distance and distance
 * labels each with "N/A". GetRules runs before the constructor body, so a null set hands the base
 * null and no row is added.
 */
using System.Collections.Generic;
using System.Linq;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.UI.Properties;

namespace ConstraintsManager.UI.ViewModels.Common.ImportExportConstraintSets.ConstraintSetAdapters
{
    /// <summary>
    /// The preview of a clearance constraint set: its clearance (over all its layers), creepage and
    /// Z-axis clearance.
    /// </summary>
    public class ClearanceConstraintSetDataEntity : ConstraintSetDataEntityWithRows
    {
        public ClearanceConstraintSetDataEntity(IClearanceConstraintSetData constraintSet)
            : base(GetRules(constraintSet))
        {
            if (constraintSet == null)
            {
                return;
            }

            AddRow
            (
                CreateItem(Resources.ViewModel_Rule_Clearance, "N/A"),
                CreateItem(Resources.ViewModel_Rule_CreepageDistance, "N/A"),
                CreateItem(Resources.ViewModel_Rule_Distance, "N/A")
            );
        }

        private static IReadOnlyDictionary<RuleType, IRuleData> GetRules(IClearanceConstraintSetData constraintSet)
        {
            if (constraintSet == null)
            {
                return null;
            }

            var rules = new Dictionary<RuleType, IRuleData>();
            // The clearance map holds one rule per layer, and only the first non-null value
            // becomes the Clearance entry. A null map, an empty map, or one whose values are all
            // null leaves Clearance out.
            var clearance = constraintSet.ClearanceRulesMap?.Values.FirstOrDefault(rule => rule != null);
            if (clearance != null)
            {
                rules[RuleType.Clearance] = clearance;
            }

            // A missing rule is left out of the dictionary rather than stored as null, so a set
            // with only a creepage rule gives a single entry.
            if (constraintSet.CreepageRule != null)
            {
                rules[RuleType.Creepage] = constraintSet.CreepageRule;
            }

            if (constraintSet.ZAxisClearanceRule != null)
            {
                rules[RuleType.ZAxisClearance] = constraintSet.ZAxisClearanceRule;
            }

            return rules;
        }
    }
}
