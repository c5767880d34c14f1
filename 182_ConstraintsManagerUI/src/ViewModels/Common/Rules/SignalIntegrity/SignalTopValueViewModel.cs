/*
 * Shows a signal top-value rule by passing its minimum through as a voltage value. The value is
 * read live from the rule data. The generic base supplies the common rule members and the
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
    internal sealed class SignalTopValueViewModel(
        ISignalTopValueData ruleData,
        IRepository repository,
        IMessenger messenger,
        IUndoManager undoManager,
        IRuleInfoProvider ruleInfoProvider) : 
        BaseRuleViewModel<ISignalTopValueData> (ruleData, repository, messenger, undoManager, ruleInfoProvider)
    {
        #region public

        /// <summary>
        /// Each get reads RuleData again. Nothing here is cached or range-checked, and the property
        /// raises no change event of its own, so bound views need an outside notification to
        /// refresh.
        /// </summary>
        public ElectricVoltageValue Minimum => this.RuleData.Minimum;

        #endregion
    }
}
