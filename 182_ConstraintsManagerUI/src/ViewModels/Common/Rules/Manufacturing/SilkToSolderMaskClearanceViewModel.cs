/*
 * Exposes a silk-to-solder-mask clearance rule's clearance length and checking mode to the view as
 * read-only values read live from RuleData.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Manufacturing
{
    internal sealed class SilkToSolderMaskClearanceViewModel : BaseRuleViewModel<ISilkToSolderMaskClearanceData>
    {
        public SilkToSolderMaskClearanceViewModel(ISilkToSolderMaskClearanceData ruleData, IRepository repository, IMessenger messenger,
            IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider)
            : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
        }

        public LengthValue Clearance
        {
            get
            {
                return RuleData.Clearance;
            }
        }

        /// <summary>
        /// There is no setter, so the checking mode cannot be changed through this view model. It
        /// is returned exactly as RuleData holds it on each read.
        /// </summary>
        public ClearanceCheckingMode Mode
        {
            get
            {
                return RuleData.Mode;
            }
        }
    }
}
