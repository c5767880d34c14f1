/*
 * Shows an SMD-to-corner rule by passing its distance through as a length value. The rule data is
 * read on every access. The shared rule members and the constructor wiring come from the generic
 * base.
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
    internal sealed class SMDToCornerViewModel(
        ISMDToCornerData ruleData,
        IRepository repository,
        IMessenger messenger,
        IUndoManager undoManager,
        IRuleInfoProvider ruleInfoProvider) : 
        BaseRuleViewModel<ISMDToCornerData>(ruleData, repository, messenger, undoManager,ruleInfoProvider)
    {
        #region public

        /// <summary>
        /// Returned as stored, with no unit conversion or range check here. The property raises no
        /// change event of its own.
        /// </summary>
        public LengthValue Distance => this.RuleData.Distance;

        #endregion
    }
}
