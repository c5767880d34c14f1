/*
 * Exposes a minimum solder-mask sliver rule's sliver length to the view as a read-only value read
 * from RuleData.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Manufacturing
{
    internal sealed class MinimumSolderMaskSliverViewModel : BaseRuleViewModel<IMinimumSolderMaskSliverData>
    {
        public MinimumSolderMaskSliverViewModel(IMinimumSolderMaskSliverData ruleData, IRepository repository, IMessenger messenger,
            IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider)
            : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
        }

        /// <summary>
        /// With no setter, the view can only display this length. Each read returns RuleData's
        /// current value, so external changes show on refresh.
        /// </summary>
        public LengthValue Sliver
        {
            get
            {
                return RuleData.Sliver;
            }
        }
    }
}
