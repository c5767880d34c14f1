/*
 * Shows a solder mask expansion rule's top and bottom values, hole-edge and linking flags, and
 * tenting flags. Only TentingTop can be written. Its setter changes both tenting flags together
 * inside one undo transaction.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.Mask;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Properties;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Mask
{
    internal sealed class SolderMaskExpansionViewModel : BaseRuleViewModel<ISolderMaskExpansionData>
    {
        public SolderMaskExpansionViewModel(ISolderMaskExpansionData ruleData, IRepository repository, IMessenger messenger, IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider) : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
        }

        public LengthValue Top => RuleData.Top;

        public LengthValue Bottom => RuleData.Bottom;

        public bool FromHoleEdge => RuleData.FromHoleEdge;

        public bool TopAndBottomLinked => RuleData.TopAndBottomLinked;

        public bool TentingTop
        {
            get => RuleData.TentingTop;
            set
            {
                // Top and bottom tenting are set to the same value in one transaction, so one undo
                // reverts both. TentingBottom has no setter of its own and follows from this
                // write.
                ExecuteInTransaction(value, Resources.UndoCmdDesc_Mask_SolderMaskExpansionTopTenting, () =>
                {
                    Repository.Rules.SolderMaskExpansionSetTentingTop(RuleData, value);
                    Repository.Rules.SolderMaskExpansionSetTentingBottom(RuleData, value);
                });
            }
        }

        public bool TentingBottom => RuleData.TentingBottom;
    }
}
