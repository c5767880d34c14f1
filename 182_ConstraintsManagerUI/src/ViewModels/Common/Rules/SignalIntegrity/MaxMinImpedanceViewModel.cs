/*
 * Edits the minimum and maximum impedance of a signal integrity rule. Both values are written
 * through SetValueInTransaction with their own undo descriptions. A derived description and a
 * validation flag are built from the pair.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Properties;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.SignalIntegrity
{
    /// <summary>
    /// The impedance rule: the minimum and maximum impedance, shown as the range "min - max". A
    /// minimum above the maximum is a validation error.
    /// </summary>
    public sealed class MaxMinImpedanceViewModel : BaseRuleViewModel<IMaxMinImpedanceData>
    {
        public MaxMinImpedanceViewModel(IMaxMinImpedanceData ruleData, IRepository repository, IMessenger messenger,
            IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider)
            : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
        }

        public ElectricResistanceValue Minimum
        {
            get => RuleData.Minimum;
            set => SetValueInTransaction(value, (data, val) => Repository.Rules.SetMaxMinImpedanceMinimum(data, val), Resources.UndoCmdDesc_Signal_ImpedanceMinimum);
        }

        public ElectricResistanceValue Maximum
        {
            get => RuleData.Maximum;
            set => SetValueInTransaction(value, (data, val) => Repository.Rules.SetMaxMinImpedanceMaximum(data, val), Resources.UndoCmdDesc_Signal_ImpedanceMaximum);
        }

        /// <summary>
        /// The text is built from each value's own string form. For example, a minimum shown as
        /// "45" and a maximum shown as "55" give "45 - 55".
        /// </summary>
        public string Description => $"{Minimum} - {Maximum}";

        /// <summary>
        /// Only a minimum strictly above the maximum is an error, so equal bounds pass. For
        /// example, min 60 and max 50 give a CompareTo result above 0, which flags an error.
        /// </summary>
        public override bool HasValidationError => base.HasValidationError || Minimum.CompareTo(Maximum) > 0;

        /// <summary>
        /// Description is computed and raises no change of its own, so it is announced before the
        /// base refresh.
        /// </summary>
        public override void UpdateView()
        {
            OnPropertyChanged(nameof(Description));
            base.UpdateView();
        }
    }
}
