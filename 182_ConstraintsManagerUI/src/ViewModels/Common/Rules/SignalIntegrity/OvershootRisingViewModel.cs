/*
 * Shows a rising overshoot rule by passing its maximum through as a voltage value. The value is
 * read live from the rule data on every access. The generic base supplies the common rule members
 * and the constructor wiring.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Contracts.DataModels.Rules.SMT;
using ConstraintsManager.Contracts.PropertiesEditing;
using ConstraintsManager.Contracts.PropertiesEditing.EditableObjects;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.SignalIntegrity
{
    internal sealed class OvershootRisingViewModel(
        IOvershootRisingData ruleData,
        IRepository repository,
        IMessenger messenger,
        IUndoManager undoManager,
        IRuleInfoProvider ruleInfoProvider) :
        BaseRuleViewModel<IOvershootRisingData>(ruleData, repository, messenger, undoManager, ruleInfoProvider)
    {
        #region public

        /// <summary>
        /// Each get reads RuleData again. Nothing here is cached or range-checked, and the property
        /// raises no change event of its own, so bound views need an outside notification to
        /// refresh.
        /// </summary>
        public ElectricVoltageValue Maximum => this.RuleData.Maximum;

        #endregion
    }
}
