/*
 * Exposes a parallel segment rule as read-only values (gap, limit and layer checking type) taken
 * straight from RuleData.
 */
using Melnotro.Data.Dimensional;

using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.ViewModels.Common.Rules.Common;

using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.HighSpeed;

internal sealed class ParallelSegmentViewModel : BaseRuleViewModel<IParallelSegmentData>
{
    public ParallelSegmentViewModel(
        IParallelSegmentData ruleData, 
        IRepository repository, 
        IMessenger messenger,
        IUndoManager undoManager,
        IRuleInfoProvider ruleInfoProvider) : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
    {
    }

    /// <summary>
    /// None of these properties has a setter, so this view model never writes the rule through the
    /// repository.
    /// </summary>
    public LengthValue Gap => RuleData.Gap;

    public LengthValue Limit => RuleData.Limit;

    public LayerCheckingType CheckingType => RuleData.CheckingType;
}
