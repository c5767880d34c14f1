/*
 * Adapts a physical constraint set into four rows of three items each: track widths, diff-pair
 * gaps, clearance with via style and uncoupled length, then polygon connect, same-net clearance
 * and neck-down. Missing values show "N/A".
 */
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.UI.Properties;

namespace ConstraintsManager.UI.ViewModels.Common.ImportExportConstraintSets.ConstraintSetAdapters
{
    public class PhysicalConstraintSetDataEntity : ConstraintSetDataEntityWithRows
    {
        public PhysicalConstraintSetDataEntity(IPhysicalConstraintSetData constraintSet)
            : base(constraintSet?.RulesByTypeMap)
        {
            // A null set leaves Rows empty and avoids CreateItem, whose lookup map is null in that
            // case.
            if (constraintSet == null)
            {
                return;
            }

            // Only this first row differs from the differential-pair adapter, which uses pair
            // widths here. The other three rows match it name for name.
            AddRow
            (
                CreateItem(Resources.ViewModel_Rule_MinWidth, "N/A"),
                CreateItem(Resources.ViewModel_Rule_PreferredWidth, "N/A"),
                CreateItem(Resources.ViewModel_Rule_MaxWidth, "N/A")
            );

            AddRow
            (
                CreateItem(Resources.ViewModel_Rule_MinDiffPairGap, "N/A"),
                CreateItem(Resources.ViewModel_Rule_PreferredDiffPairGap, "N/A"),
                CreateItem(Resources.ViewModel_Rule_MaxDiffPairGap, "N/A")
            );

            AddRow
            (
                CreateItem(Resources.ViewModel_Rule_Clearance, "N/A"),
                CreateItem(Resources.ViewModel_Rule_ViaStyle, "N/A"),
                CreateItem(Resources.ViewModel_Rule_MaxUncoupledLength, "N/A")
            );

            AddRow
            (
                CreateItem(Resources.ViewModel_Rule_PolygonConnect, "N/A"),
                CreateItem(Resources.ViewModel_Rule_SameNetClearance, "N/A"),
                CreateItem(Resources.ViewModel_Rule_NeckDown, "N/A")
            );
        }
    }
}
