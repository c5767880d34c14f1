/*
 * Represents one row of the board-outline clearance grid, for the object type given as
 * currentType. Its nine length columns each map to an ObjectClearanceType key in valueByTypeMap.
 * Reads return that entry's Minimum. Writes go to the repository inside an undo transaction tagged
 * with the rule's type and AutoId. The parent BoardOutlineClearanceViewModel decides whether each
 * write raises its own change notification, and NotifyPropertiesUpdated refreshes all columns at
 * once.
 */
using System.Runtime.CompilerServices;
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Properties;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Manufacturing
{
    internal sealed class BoardOutlineClearanceItemViewModel : ViewModelBase, INamedViewModel
    {
        private readonly IRepository repository;
        private readonly IBoardOutlineClearanceData rule;
        private readonly BoardOutlineClearanceViewModel ruleVm;
        private readonly ObjectClearanceType currentType;
        /// <summary>
        /// Holds the caller's dictionary by reference, so entries the caller adds or removes later
        /// change what the columns show.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<ObjectClearanceType, IClearanceByTypeData> valueByTypeMap;
        private readonly IRuleInfoProvider ruleInfoProvider;

        public BoardOutlineClearanceItemViewModel(BoardOutlineClearanceViewModel ruleVm, IBoardOutlineClearanceData rule, ObjectClearanceType currentType, System.Collections.Generic.Dictionary<ObjectClearanceType, IClearanceByTypeData> valueByTypeMap, IRepository repository, IUndoManager undoManager) : base(undoManager)
        {
            this.currentType = currentType;
            this.valueByTypeMap = valueByTypeMap;
            this.repository = repository;
            this.rule = rule;
            this.ruleVm = ruleVm;
            // Taken once from the parent at construction. It may be null, because SetValue reads
            // it with ?..
            ruleInfoProvider = ruleVm.RuleInfoProvider;
            // The row label is the localized form of the row's own object type. It is fixed for
            // the object's lifetime.
            Name = LocalizationHelper.GetLocalizedString(currentType);
        }

        public string Name { get; }

        public LengthValue Arc
        {
            get => GetValue(ObjectClearanceType.Arc);
            set => SetValue(ObjectClearanceType.Arc, value);
        }

        public LengthValue Track
        {
            get => GetValue(ObjectClearanceType.Track);
            set => SetValue(ObjectClearanceType.Track, value);
        }

        public LengthValue SmdPad
        {
            get => GetValue(ObjectClearanceType.SmdPad);
            set => SetValue(ObjectClearanceType.SmdPad, value);
        }

        public LengthValue THPad
        {
            get => GetValue(ObjectClearanceType.THPad);
            set => SetValue(ObjectClearanceType.THPad, value);
        }

        public LengthValue Via
        {
            get => GetValue(ObjectClearanceType.Via);
            set => SetValue(ObjectClearanceType.Via, value);
        }

        public LengthValue Fill
        {
            get => GetValue(ObjectClearanceType.Fill);
            set => SetValue(ObjectClearanceType.Fill, value);
        }

        public LengthValue Poly
        {
            get => GetValue(ObjectClearanceType.Poly);
            set => SetValue(ObjectClearanceType.Poly, value);
        }

        public LengthValue Region
        {
            get => GetValue(ObjectClearanceType.Region);
            set => SetValue(ObjectClearanceType.Region, value);
        }

        public LengthValue Text
        {
            get => GetValue(ObjectClearanceType.Text);
            set => SetValue(ObjectClearanceType.Text, value);
        }

        /// <summary>
        /// Shared by every column getter. A type with no entry in the map shows as
        /// default(LengthValue) rather than throwing.
        /// </summary>
        private LengthValue GetValue(ObjectClearanceType clearanceType)
        {
            if (!valueByTypeMap.TryGetValue(clearanceType, out var val))
                return default;
            return val.Minimum;
        }

        /// <summary>
        /// propertyName is filled in by the compiler with the calling property's name. For example,
        /// it is "Via" when the Via setter calls this, so the notification matches the bound
        /// column.
        /// </summary>
        private void SetValue(ObjectClearanceType clearanceType, LengthValue value,
            [CallerMemberName] string propertyName = null)
        {
            // With no entry for this column, the repository is not touched. The notification below
            // still fires, so the binding re-reads and shows the default value again.
            if (valueByTypeMap.TryGetValue(clearanceType, out var val))
            {
                // The undo text names the row type, the column type and the new value, in the
                // resource string's placeholder order.
                var undoDesc = string.Format(Resources.UndoCmdDesc_Manufacturing_BoardOutlineClearanceValueFor,
                    currentType, clearanceType, value);
                var context = RuleModificationContext.Create(undoDesc, ruleInfoProvider?.GetRuleInfo(), rule.RuleType,
                    rule.AutoId, false);
                // Disposing the transaction right after the single repository call makes the write
                // one undo step.
                using (UndoManager.StartTransaction(context))
                {
                    repository.Rules.BoardOutlineClearanceItemSetItem(val, value);
                }
            }


            // While the parent has updates suspended, per-cell notifications are skipped.
            // NotifyPropertiesUpdated can then raise them for the whole row together.
            if (!ruleVm.IsUpdateSuspended)
            {
                OnPropertyChanged(propertyName);
            }
        }


        /// <summary>
        /// Raises change events for all nine columns. Name is left out because it never changes
        /// after construction.
        /// </summary>
        public void NotifyPropertiesUpdated()
        {
            OnPropertyChanged(nameof(Arc));
            OnPropertyChanged(nameof(Track));
            OnPropertyChanged(nameof(SmdPad));
            OnPropertyChanged(nameof(THPad));
            OnPropertyChanged(nameof(Via));
            OnPropertyChanged(nameof(Fill));
            OnPropertyChanged(nameof(Poly));
            OnPropertyChanged(nameof(Region));
            OnPropertyChanged(nameof(Text));
        }
    }
}
