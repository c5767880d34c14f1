/*
 * Adapts an electrical net constraint set into eight rows. They run from topology, impedance,
 * total length and delay through layer sets and tolerances to layer flags and via and stub limits.
 * Each item reads the merged rule value under its name from the base class and falls back to "N/A"
 * when none is found.
 */
using System.Collections.Generic;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.UI.Properties;

namespace ConstraintsManager.UI.ViewModels.Common.ImportExportConstraintSets.ConstraintSetAdapters
{
    public class ElectricalNetConstraintSetDataEntity : ConstraintSetDataEntityWithRows
    {
        public IReadOnlyList<ConstraintSetDetailsItem> Details => details;
        private readonly List<ConstraintSetDetailsItem> details = [];

        public ElectricalNetConstraintSetDataEntity(IElectricalNetsConstraintSetData constraintSet)
            : base(constraintSet?.RulesByTypeMap)
        {
            // A null set leaves Rows empty, and CreateItem must not run, because the base lookup
            // map is null in that case.
            if (constraintSet == null)
            {
                return;
            }
            
            AddRow
            (
                CreateItem(Resources.ViewModel_Rule_Topology, "N/A")
            );

            AddRow
            (
                CreateItem(Resources.ViewModel_Rule_MinImpedance, "N/A"),
                CreateItem(Resources.ViewModel_Rule_MaxImpedance, "N/A")
            );

            AddRow
            (
                CreateItem(Resources.ViewModel_MinTotalLength, "N/A"),
                CreateItem(Resources.ViewModel_MaxTotalLength, "N/A")
            );

            // The delay-unit item falls back to an empty string instead of "N/A" when no rule
            // supplies it. The top-layer and bottom-layer items below do the same.
            AddRow
            (
                CreateItem(Resources.ViewModel_Rule_MinTotalDelay, "N/A"),
                CreateItem(Resources.ViewModel_Rule_MaxTotalDelay, "N/A"),
                CreateItem(Resources.ViewModel_Rule_UseDelayUnit, "")
            );

            AddRow
            (
                CreateItem(Resources.ViewModel_Rule_AllLayerSets, "N/A")
            );

            AddRow
            (
                CreateItem(Resources.ViewModel_Rule_MinusTolerance, "N/A"),
                CreateItem(Resources.ViewModel_Rule_PlusTolerance, "N/A")
            );
            
            AddRow
            (
                CreateItem(Resources.ViewModel_Rule_UseTopLayer, ""),
                CreateItem(Resources.ViewModel_Rule_UseBottomLayer, "")
            );
            
            // This last row holds all four via and stub limits, so it has four items while the
            // other rows hold one to three.
            AddRow
            (
                CreateItem(Resources.ViewModel_Rule_MaxViaCount, "N/A"),
                CreateItem(Resources.ViewModel_Rule_MaxStubLength, "N/A"),
                CreateItem(Resources.ViewModel_Rule_MaxViaStubLength, "N/A"),
                CreateItem(Resources.ViewModel_Rule_BackDrillOverSize, "N/A")
            );
        }
    }
}
