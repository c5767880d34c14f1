using System;
using System.Linq;
using Melnotro.Data.Dimensional;
using Constants = ConstraintsManager.Contracts.Constants;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Electrical
{
    public partial class ClearanceViewModel
    {
        /// <summary>
        /// Returns null when no item of that type exists in the chosen collection.
        /// </summary>
        public ClearanceItemViewModel GetClearanceItemByType(ObjectClearanceType clearanceType, bool isSimple)
        {
            return !isSimple
                ? AdvancedItems.FirstOrDefault(model => model.ClearanceType == clearanceType)
                : SimpleItems.FirstOrDefault(model => model.ClearanceType == clearanceType);
        }

        /// <summary>
        /// Get the Maximum value from given clearanceTypes avaliable in Constaints Manager. It is meant to only work for Advanced mode
        /// </summary>
        private LengthValue GetMaximumCopperValue(ObjectClearanceType[] clearanceTypes)
        {
            // Max throws on an empty sequence, so the matrix needs at least one entry pairing the
            // given types with a copper type.
            return RuleData.ClearanceByObjectTypeMatrix
                    .Where(clearance =>
                        clearanceTypes.Contains(clearance.Key.ClearanceType1) &&
                        Constants.Rules.CopperClearanceTypes.Contains(clearance.Key.ClearanceType2))
                    .Select(rule => rule.Value.Minimum)
                    .Max();
        }

        /// <summary>
        /// Get the Maximum value from given clearanceTypes avaliable in Constaints Manager. It is meant to only work for Advanced mode
        /// </summary>
        private LengthValue GetMaximumTrackValue(ObjectClearanceType[] clearanceTypes)
        {
            // Same rule as the copper variant: an empty match makes Max throw.
            return RuleData.ClearanceByObjectTypeMatrix
                    .Where(clearance =>
                        clearanceTypes.Contains(clearance.Key.ClearanceType1) &&
                        Constants.Rules.TrackClearanceTypes.Contains(clearance.Key.ClearanceType2))
                    .Select(rule => rule.Value.Minimum)
                    .Max();
        }
    }
}
