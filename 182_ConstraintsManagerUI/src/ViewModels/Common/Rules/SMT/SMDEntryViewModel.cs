/*
 * Shows an SMD entry rule in the view by passing three flags from its rule data straight through
 * as read-only properties. The generic base supplies the shared rule members and the constructor
 * wiring.
 */
using ConstraintsManager.Contracts.DataModels.Rules.SMT;
using ConstraintsManager.Contracts.PropertiesEditing;
using ConstraintsManager.Contracts.PropertiesEditing.EditableObjects;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.SMT
{
    internal sealed class SMDEntryViewModel(
        ISMDEntryData ruleData,
        IRepository repository,
        IMessenger messenger,
        IUndoManager undoManager,
        IRuleInfoProvider ruleInfoProvider) : 
        BaseRuleViewModel<ISMDEntryData>(ruleData, repository, messenger, undoManager, ruleInfoProvider)
    {
        #region public

        /// <summary>
        /// Each get reads RuleData again, so the value is never cached here. It also raises no
        /// change event of its own, so a bound view updates only when a notification is raised for
        /// it.
        /// </summary>
        public bool AnyAngel => this.RuleData.AnyAngel;

        public bool Corner => this.RuleData.Corner;

        public bool Side => this.RuleData.Side;
        #endregion
    }
}
