/*
 * Adds batch-edit suspension and exposes the net scope labels for the clearance grid. While a
 * batch runs, per-item change handling is muted, and closing the batch replays one combined change
 * notification.
 */
using System;
using System.Collections.Generic;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.UI.ViewModels.Clearances;
using ConstraintsManager.UI.ViewModels.Common.Rules.Common;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Electrical
{
    public sealed partial class ClearanceViewModel : TableStyleBaseRuleViewModel<IClearanceData, ClearanceItemViewModel>, IClearanceViewModel, IClearanceScopeProvider
    {
        /// <summary>
        /// Maps column field names to the ObjectClearanceType they edit
        /// </summary>
        private readonly Dictionary<string, ObjectClearanceType> columnToScopeTypeMap = [];

        #region Public Methods

        public override void BeginBatchUpdate(IReadOnlyList<IFastGridCellAddress> selectedCells)
        {
            base.BeginBatchUpdate(selectedCells);
            // Set after the base call, so item changes raised during the batch return early in
            // OnClearanceItemValueChanged and skip the minimum recalculation.
            IsUpdateSuspended = true;
        }

        public override void EndBatchUpdate(IReadOnlyList<IFastGridCellAddress> selectedCells)
        {
            // Cleared before raising the change; otherwise OnClearanceItemValueChanged would
            // return early and the batch's edits would not reach MinimumValue listeners.
            IsUpdateSuspended = false;
            OnClearanceItemValueChanged(this, EventArgs.Empty);
            base.EndBatchUpdate(selectedCells);
        }

        public Dictionary<NetScope, string> AvailableNetScopes => availableNetScopes;

        #endregion Public Methods
    }
}
