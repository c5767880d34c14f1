/*
 * Presents a maximum via count rule. ViaCount is read from RuleData and written through the
 * repository via the base SetValue, Description renders the stored count as plain text, and
 * ViaCount is the only property reported as trackable.
 */
using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.ViewModels.Common.Rules.Common;

using Infrastructure.Messaging.Interfaces;

using System;
using System.Collections.Generic;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.HighSpeed;

internal sealed class MaximumViaCountViewModel : BaseRuleViewModel<IMaximumViaCountData>, ITrackableViewModel
{
    /// <summary>
    /// Name lookups ignore case, so "viacount" also matches.
    /// </summary>
    private readonly HashSet<string> trackableProperties = new(StringComparer.OrdinalIgnoreCase)
    {
        "ViaCount"
    };

    public MaximumViaCountViewModel(
        IMaximumViaCountData ruleData, 
        IRepository repository, 
        IMessenger messenger,
        IUndoManager undoManager,
        IRuleInfoProvider ruleInfoProvider) : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
    {
    }

    public int ViaCount
    {
        get => RuleData.ViaCount;
        set => SetValue(value, (data, val) => Repository.Rules.SetMaximumViaCountViaCount(data, val));
    }

    /// <summary>
    /// Reads RuleData directly, so a stored count of 4 gives "4".
    /// </summary>
    public string Description => $"{RuleData.ViaCount}";

    public bool IsSupportTracking(string propertyName) => trackableProperties.Contains(propertyName);
}
