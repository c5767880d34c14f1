/*
 * Wraps an un-connected pin rule in the common rule view model; it adds no property, so everything
 * it shows and edits comes from BaseRuleViewModel.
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
    /// The un-connected pin rule: it holds nothing beyond what every rule holds.
    /// </summary>
    internal sealed class UnConnectedPinViewModel : BaseRuleViewModel<IUnConnectedPinData>
    {
        /// <summary>
        /// Forwards its arguments to the base unchanged and does nothing else.
        /// </summary>
        public UnConnectedPinViewModel(IUnConnectedPinData ruleData, IRepository repository, IMessenger messenger,
            IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider)
            : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
        }
    }
}
