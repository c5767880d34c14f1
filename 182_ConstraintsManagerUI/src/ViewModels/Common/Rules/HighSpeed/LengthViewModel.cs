/*
 * Presents a high-speed length rule for editing, with a length range, a delay range and a flag
 * that picks which range is in force. Getters read straight from RuleData. Each setter passes the
 * new value and a delegate to the base SetValue, and the delegate writes the value through the
 * matching repository rules setter. The flag decides both the range text in Description and which
 * pair CheckIsValid compares, so the pair not in force is neither shown nor checked.
 */
using Melnotro.Data.Dimensional;

using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.ViewModels.Common.Rules.Common;
using ConstraintsManager.UI.Helpers;

using Infrastructure.Messaging.Interfaces;

using System;
using System.Collections.Generic;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.HighSpeed;

internal sealed class LengthViewModel : BaseRuleViewModel<ILengthData>, ITrackableViewModel
{
    /// <summary>
    /// Lists the property names reported as trackable; lookups ignore case, so "minimum" matches
    /// Minimum just as "Minimum" does.
    /// </summary>
    private readonly HashSet<string> trackableProperties = new(StringComparer.OrdinalIgnoreCase)
    {
        "Minimum",
        "Maximum",
        "MaximumDelay",
        "MinimumDelay",
        "UseDelayUnits"
    };

    public LengthViewModel(
        ILengthData ruleData, 
        IRepository repository, 
        IMessenger messenger,
        IUndoManager undoManager,
        IRuleInfoProvider ruleInfoProvider) : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
    {
    }

    public LengthValue Minimum
    {
        get => RuleData.Minimum;
        set => SetValue(value, (data, val) => Repository.Rules.SetLengthMinimum(data, val));
    }

    public LengthValue Maximum
    {
        get => RuleData.Maximum;
        set => SetValue(value, (data, val) => Repository.Rules.SetLengthMaximum(data, val));
    }

    public TimePicosecondValue MaximumDelay
    {
        get => RuleData.MaximumDelay;
        set => SetValue(value, (data, val) => Repository.Rules.SetLengthMaximumDelay(data, val));
    }
    
    public TimePicosecondValue MinimumDelay
    {
        get => RuleData.MinimumDelay;
        set => SetValue(value, (data, val) => Repository.Rules.SetLengthMinimumDelay(data, val));
    }

    public bool UseDelayUnits
    {
        get => RuleData.UseDelayUnits;
        set => SetValue(value, (data, val) => Repository.Rules.SetLengthUseDelayUnits(data, val));
    }

    public override bool HasValidationError => !CheckIsValid();

    public string Description => UseDelayUnits
        ? RuleFormatterHelper.GetRangeValue(RuleData.MinimumDelay, RuleData.MaximumDelay)
        : RuleFormatterHelper.GetRangeValue(RuleData.Minimum, RuleData.Maximum);

    public bool IsSupportTracking(string propertyName) => trackableProperties.Contains(propertyName);

    /// <summary>
    /// Compares only the pair in force and accepts equal bounds: with lengths 5 and 3 and
    /// UseDelayUnits false it returns false, so HasValidationError is true whatever the delay
    /// values are.
    /// </summary>
    private bool CheckIsValid()
    {
        if (UseDelayUnits)
        {
            return MinimumDelay <= MaximumDelay;
        }
        else
        {
            return Minimum <= Maximum;
        }
    }
}
