/*
 * Shows an acute-angle rule's minimum angle and tracks-only flag as read-only properties. Each
 * property reads straight from RuleData on every get, so it shows the current rule data. Change
 * notification, undo and repository access come from BaseRuleViewModel.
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
    internal sealed class AcuteAngleViewModel : BaseRuleViewModel<IAcuteAngleData>
    {
        public AcuteAngleViewModel(IAcuteAngleData ruleData, IRepository repository, IMessenger messenger, IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider) : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
        }

        /// <summary>
        /// Read-only here, so no undo transaction or repository write happens for this value.
        /// </summary>
        public AngleDegreeValue MinimumAngle => RuleData.MinimumAngle;

        public bool CheckTracksOnly => RuleData.CheckTracksOnly;
    }
}
