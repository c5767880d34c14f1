using System.Collections.Generic;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.UI.ViewModels.Common.ImportExportConstraintSets.ConstraintSetAdapters
{
    /// <summary>
    /// The preview of an advanced constraint set: the values of its one rule, each on a row.
    /// </summary>
    public class AdvancedConstraintSetDataEntity : ConstraintSetDataEntityWithRows
    {
        public AdvancedConstraintSetDataEntity(IAdvancedConstraintSetData constraintSet)
            : base(constraintSet?.Rule == null ? null : new Dictionary<RuleType, IRuleData> { { constraintSet.Rule.RuleType, constraintSet.Rule } })
        {
            if (constraintSet?.Rule == null)
            {
                return;
            }

            var details = new List<ConstraintSetDetailsItem>();
            CreateDetails(constraintSet.Rule, details);
            foreach (var item in details)
            {
                AddRow(item);
            }
        }
    }
}
