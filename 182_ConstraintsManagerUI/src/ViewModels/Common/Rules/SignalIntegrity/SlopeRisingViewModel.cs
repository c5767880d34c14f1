/*
 * Shows a rising slope rule by passing its maximum through as a nanosecond time value. The value
 * is read live from the rule data. The generic base supplies the common rule members and the
 * constructor wiring.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Contracts.PropertiesEditing;
using ConstraintsManager.Contracts.PropertiesEditing.EditableObjects;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.SignalIntegrity
{
    internal sealed class SlopeRisingViewModel(
        ISlopeRisingData ruleData,
        IRepository repository,
        IMessenger messenger,
        IUndoManager undoManager,
        IRuleInfoProvider ruleInfoProvider) : 
        BaseRuleViewModel<ISlopeRisingData>(ruleData, repository, messenger, undoManager, ruleInfoProvider)
    {
        #region public

        /// <summary>
        /// Each get reads RuleData again. Nothing is cached or range-checked here, and the property
        /// raises no change event of its own, so bound views rely on outside notifications.
        /// </summary>
        public TimeNanosecondValue Maximum => this.RuleData.Maximum;

        #endregion
    }
}
