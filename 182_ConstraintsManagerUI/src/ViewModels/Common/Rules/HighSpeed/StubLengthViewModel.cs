/*
 * Presents a stub length rule with one editable length, read from RuleData and written through the
 * repository rules setter.
 */
using Melnotro.Data.Dimensional;

using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.ViewModels.Common.Rules.Common;

using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.HighSpeed;

internal sealed class StubLengthViewModel : BaseRuleViewModel<IStubLengthData>
{
    public StubLengthViewModel(
        IStubLengthData ruleData, 
        IRepository repository, 
        IMessenger messenger,
        IUndoManager undoManager,
        IRuleInfoProvider ruleInfoProvider) : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
    {
    }

    public LengthValue Length
    {
        get => RuleData.Length;
        // The base SetValue receives the new length and a delegate that calls SetStubLengthLength
        // with the rule data and that value.
        set => SetValue(value, (data, val) => Repository.Rules.SetStubLengthLength(data, val));
    }
}
