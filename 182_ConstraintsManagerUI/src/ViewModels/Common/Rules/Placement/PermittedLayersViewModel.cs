/*
 * Shows which board sides a placement rule permits, as two read-only booleans. Both read straight
 * from RuleData, and everything else comes from BaseRuleViewModel.
 */
using Melnotro.Controls.Wpf;
using ConstraintsManager.Contracts.DataModels.Rules.Placement;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Placement
{
    internal sealed class PermittedLayersViewModel : BaseRuleViewModel<IPermittedLayersData>
    {
        public PermittedLayersViewModel(IPermittedLayersData ruleData, IRepository repository, IMessenger messenger, IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider) : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
        }

        /// <summary>
        /// The top and bottom flags are independent, so both or neither can be true.
        /// </summary>
        public bool UseTopLayer => RuleData.UseTopLayer;

        public bool UseBottomLayer => RuleData.UseBottomLayer;
    }
}
