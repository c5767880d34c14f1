/*
 * Shows an SMD neck-down rule by passing through its relative percentage value. The value is read
 * from the rule data on every access. The shared rule members and the constructor wiring come from
 * the generic base.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.SMT;
using ConstraintsManager.Contracts.PropertiesEditing;
using ConstraintsManager.Contracts.PropertiesEditing.EditableObjects;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.SMT
{
    internal sealed class SMDNeckDownViewModel(
        ISMDNeckDownData ruleData,
        IRepository repository,
        IMessenger messenger,
        IUndoManager undoManager,
        IRuleInfoProvider ruleInfoProvider) : 
        BaseRuleViewModel<ISMDNeckDownData>(ruleData, repository, messenger, undoManager, ruleInfoProvider)
    {
        #region public

        /// <summary>
        /// Read-only here. Each get reads RuleData again, so a bound view shows a new value only
        /// after a change notification is raised.
        /// </summary>
        public RelativePercentValue NeckDown => this.RuleData.NeckDown;

        #endregion
    }
}
