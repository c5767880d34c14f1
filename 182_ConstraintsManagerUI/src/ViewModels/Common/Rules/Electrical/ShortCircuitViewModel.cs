/*
 * Exposes the allow-short-circuit flag of the rule for binding. Reading it goes to the rule data;
 * writing it goes through SetValueInTransaction with the repository's
 * ShortCircuitSetAllowShortCircuit and its undo description.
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
    /// The short-circuit rule: whether a short circuit is allowed.
    /// </summary>
    internal sealed class ShortCircuitViewModel : BaseRuleViewModel<IShortCircuitData>
    {
        public ShortCircuitViewModel(IShortCircuitData ruleData, IRepository repository, IMessenger messenger,
            IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider)
            : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
        }

        /// <summary>
        /// The lambda takes the rule data and value as parameters rather than capturing them, so it
        /// writes to whichever data it is given.
        /// </summary>
        public bool AllowShortCircuit
        {
            get => RuleData.AllowShortCircuit;
            set => SetValueInTransaction(value, (data, val) => Repository.Rules.ShortCircuitSetAllowShortCircuit(data, val), Resources.UndoCmdDesc_Electrical_AllowShortCircuit);
        }
    }
}
