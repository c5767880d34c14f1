/*
 * Presents a vias-under-SMD rule as a single read-only flag taken from RuleData.
 */
using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.ViewModels.Common.Rules.Common;

using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.HighSpeed;

internal sealed class ViasUnderSMDViewModel : BaseRuleViewModel<IViasUnderSMDData>
{
    public ViasUnderSMDViewModel(
        IViasUnderSMDData ruleData, 
        IRepository repository, 
        IMessenger messenger,
        IUndoManager undoManager,
        IRuleInfoProvider ruleInfoProvider) : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
    {
    }

    /// <summary>
    /// No setter is defined, so this view model only reports the stored value and never writes it
    /// back.
    /// </summary>
    public bool Allow => RuleData.Allow;
}
