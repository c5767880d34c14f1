/*
 * Adds only a constructor to BaseRuleViewModel for nets-to-ignore rule data. All of its state and
 * behaviour come from the base class and the injected services.
 */
using Melnotro.Controls.Wpf;
using ConstraintsManager.Contracts.DataModels.Rules.Placement;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Placement
{
    internal sealed class NetsToIgnoreViewModel : BaseRuleViewModel<INetsToIgnoreData>
    {
        public NetsToIgnoreViewModel(INetsToIgnoreData ruleData, IRepository repository, IMessenger messenger, IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider) : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
        }
    }
}
