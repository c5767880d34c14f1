/*
 * Shows a minimum annular ring rule's thickness as one read-only property. It reads through to
 * RuleData on each get, and everything else comes from BaseRuleViewModel.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Manufacturing
{
    internal sealed class AnnularRingViewModel : BaseRuleViewModel<IMinimumAnnularRingData>
    {
        public AnnularRingViewModel(IMinimumAnnularRingData ruleData, IRepository repository, IMessenger messenger, IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider) : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
        }

        /// <summary>
        /// There is no setter, so the view cannot change the thickness through this view model.
        /// </summary>
        public LengthValue Thickness => RuleData.Thickness;
    }
}
