/*
 * Exposes the incomplete-connections check of an un-routed net rule. The getter reads the rule
 * data, and the setter writes through Repository.Rules.UnRoutedNetSetChkForIncomplete inside
 * SetValueInTransaction, described by the un-routed net undo text.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Properties;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Electrical
{
    /// <summary>
    /// The un-routed net rule: whether incomplete connections are checked.
    /// </summary>
    internal sealed class UnRoutedNetViewModel : BaseRuleViewModel<IUnRoutedNetData>
    {
        public UnRoutedNetViewModel(IUnRoutedNetData ruleData, IRepository repository, IMessenger messenger,
            IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider)
            : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
        }

        /// <summary>
        /// The property keeps the rule data's abbreviated name, so bindings must use
        /// ChkForIncompleteConnections exactly as written.
        /// </summary>
        public bool ChkForIncompleteConnections
        {
            get => RuleData.ChkForIncompleteConnections;
            set => SetValueInTransaction(value, (data, val) => Repository.Rules.UnRoutedNetSetChkForIncomplete(data, val), Resources.UndoCmdDesc_Electrical_UnRoutedNet);
        }
    }
}
