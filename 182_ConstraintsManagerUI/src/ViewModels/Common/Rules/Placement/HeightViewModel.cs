/*
 * Shows a component height rule's minimum, preferred and maximum lengths as read-only properties.
 * Each one reads straight from RuleData, so nothing is cached or checked here.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.Placement;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Placement
{
    internal sealed class HeightViewModel : BaseRuleViewModel<IHeightData>
    {
        public HeightViewModel(IHeightData ruleData, IRepository repository, IMessenger messenger, IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider) : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
        }

        /// <summary>
        /// Nothing here enforces an order between Minimum, Preferred and Maximum.
        /// </summary>
        public LengthValue Minimum => RuleData.Minimum;

        public LengthValue Preferred => RuleData.Preferred;

        public LengthValue Maximum => RuleData.Maximum;
    }
}
