/*
 * Exposes a hole-to-hole clearance rule's stacked micro-via flag and clearance length as read-only
 * values taken live from RuleData.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Manufacturing
{
    internal sealed class HoleToHoleClearanceViewModel : BaseRuleViewModel<IHoleToHoleClearanceData>
    {
        public HoleToHoleClearanceViewModel(IHoleToHoleClearanceData ruleData, IRepository repository, IMessenger messenger,
            IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider)
            : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
        }

        /// <summary>
        /// With no setter, the view can display this flag but cannot change it here. Each read
        /// returns the current RuleData value.
        /// </summary>
        public bool AllowStackedMicroVia
        {
            get
            {
                return RuleData.AllowStackedMicroVia;
            }
        }

        public LengthValue Clearance
        {
            get
            {
                return RuleData.Clearance;
            }
        }
    }
}
