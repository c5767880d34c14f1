/*
 * Adapts a differential-pair constraint set into four rows of three items each: pair widths, pair
 * gaps, clearance with via style and uncoupled length, then polygon connect, same-net clearance
 * and neck-down. Each item shows the merged rule value found under its name, or "N/A" when none
 * exists.
 */
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.UI.Properties;

namespace ConstraintsManager.UI.ViewModels.Common.ImportExportConstraintSets.ConstraintSetAdapters
{
    public class ElectricalDiffPairsConstraintSetDataEntity : ConstraintSetDataEntityWithRows
    {
        public ElectricalDiffPairsConstraintSetDataEntity(IElectricalDiffPairsConstraintSetData constraintSet)
            : base(constraintSet?.RulesByTypeMap)
        {
            // With a null set the base map is null as well, so returning here keeps Rows empty and
            // skips CreateItem, which would throw.
            if (constraintSet == null)
            {
                return;
            }

            // Each AddRow call appends one row, so the order of these calls is the order of the
            // rows in Rows.
            AddRow
            (
                CreateItem(Resources.ViewModel_Rule_MinDiffPairWidth, "N/A"),
                CreateItem(Resources.ViewModel_Rule_PreferredDiffPairWidth, "N/A"),
                CreateItem(Resources.ViewModel_Rule_MaxDiffPairWidth, "N/A")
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
