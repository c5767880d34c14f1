/*
 * Exposes a silk-to-silk clearance rule's clearance length to the view as a read-only value read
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
    internal sealed class SilkToSilkClearanceViewModel : BaseRuleViewModel<ISilkToSilkClearanceData>
    {
        public SilkToSilkClearanceViewModel(ISilkToSilkClearanceData ruleData, IRepository repository, IMessenger messenger,
            IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider)
            : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
        }

        /// <summary>
        /// With no setter, the view only displays this length. Every read goes back to RuleData, so
        /// it reflects the current stored clearance.
        /// </summary>
        public LengthValue Clearance
        {
            get
            {
                return RuleData.Clearance;
            }
        }
    }
}
