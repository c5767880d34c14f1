/*
 * Exposes the rule's values to the view. The row list follows the advanced or simple mode, and the
 * overall minimum is shown as a range from the lowest to the highest per-type clearance. Those
 * bounds are cached until an edit, refresh or item change clears them. Setting the minimum writes
 * to the repository inside an undo transaction, then refreshes every item of the current mode.
 */
using System;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Properties;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Electrical
{
    public partial class ClearanceViewModel
    {
        #region Properties

        /// <summary>
        /// Switching IsAdvancedMode changes which list each row index in GetCell refers to.
        /// </summary>
        public override ObservableCollectionEx<ClearanceItemViewModel> Items => IsAdvancedMode ? AdvancedItems : SimpleItems;

        public ObservableCollectionEx<ClearanceItemViewModel> AdvancedItems { get; }
        public ObservableCollectionEx<ClearanceItemViewModel> SimpleItems { get; }

        public string MinimumValue
        {
            get => RuleFormatterHelper.GetRangeValue(MinimumFrom, MinimumTo);
            set
            {
                // Without a rule info provider the description includes the names of Scope and
                // RuleScope, so both must be set in that case.
                string undoCommandDescription = RuleInfoProvider is null
                    ? string.Format(Resources.UndoCmdDesc_Clearance_SetClearanceValueFor, Scope.Name, RuleScope.Name, value)
                    : string.Format(Resources.UndoCmdDesc_Clearance_SetClearance, value);

                var context = CreateModificationContext(undoCommandDescription);

                using (var modification = UndoManager.StartTransaction(context))
                {
                    // Unparsable text writes nothing, yet the notifications below still run, so
                    // the view re-reads the stored range.
                    if (LengthValue.TryParse(value, out var clearance))
                    {
                        Repository.Rules.ClearanceSetMinimum(RuleData, clearance, !IsAdvancedMode);
                    }

                    OnPropertyChanged(nameof(MinimumValue));
                    NotifyItemsUpdated(IsAdvancedMode);
                }
            }
        }

        private LengthValue? minimumFrom;

        internal LengthValue MinimumFrom
        {
            get
            {
                if (minimumFrom == null)
                {

                   // This is the lowest per-type minimum from
                   // ClearanceByObjectTypeIgnoreHoleScope. Enumerable.Min throws on an empty
                   // sequence, so that collection needs at least one entry.
                   minimumFrom = RuleData.ClearanceByObjectTypeIgnoreHoleScope.Min(item => item.Value.Minimum);
                }

                return minimumFrom.Value;
            }
        }

        private LengthValue? minimumTo;

        internal LengthValue MinimumTo
        {
            get
            {
                if (minimumTo == null)
                {

                    // This is the highest per-type minimum. With entries of 5, 8 and 10, the range
                    // runs from 5 to 10.
                    minimumTo = RuleData.ClearanceByObjectTypeIgnoreHoleScope.Max(item => item.Value.Minimum);
                }

                return minimumTo.Value;
            }
        }

        /// <summary>
        /// A negative bound makes the rule invalid; reading the bounds here may fill their caches.
        /// </summary>
        public override bool HasValidationError => base.HasValidationError ||
                                                           MinimumFrom < LengthValue.Zero ||
                                                           MinimumTo < LengthValue.Zero;

        public bool IsAdvancedMode
        {
            get => RuleData.IsAdvancedMode;
            // The mode is stored in RuleData through the repository, and no property change is
            // raised here.
            set => Repository.Rules.ClearanceSetAdvancedMode(RuleData, value);
        }
        public NetScope NetScope => RuleData.NetScope;
        public bool IgnorePadToPadClearance => RuleData.IgnorePadToPadClearance;

        public event EventHandler ValueChanged;
        #endregion

        public void NotifyItemsUpdated(bool isAdvanced = false)
        {
            if (isAdvanced)
            {
                foreach (var item in AdvancedItems)
                {
                    item.NotifyPropertiesUpdated();
                }

                OnPropertyChanged(nameof(AdvancedItems));
            }
            else
            {
                foreach (var item in SimpleItems)
                {
                    item.NotifyPropertiesUpdated();
                }

                OnPropertyChanged(nameof(SimpleItems));
            }

            // The caches are reset before the change notifications so listeners read fresh bounds.
            // The cell cache is also cleared so GetCell rebuilds the cells.
            minimumFrom = null;
            minimumTo = null;

            OnPropertyChanged(nameof(Items));
            OnPropertyChanged(nameof(MinimumValue));
            OnPropertyChanged(nameof(MinimumFrom));
            OnPropertyChanged(nameof(MinimumTo));

            Cells.Clear();
            NotifyRefresh();
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public override void NotifyRefresh()
        {
            // Drops the cached bounds before the base refresh so any re-read computes them again.
            minimumFrom = null;
            minimumTo = null;

            base.NotifyRefresh();
        }

        public IClearanceData GetRuleData() => RuleData;

        public bool IsPartial => RuleData?.IsPartial ?? false;

    }
}
