/*
 * Presents a matched-lengths rule: tolerance, delay, unit choice and phase-matching settings are
 * read from RuleData and written through repository rules setters via the base SetValue. It also
 * keeps a list of signals for choosing a source/target, which starts with the shared Empty entry.
 * Callers append real signals with AddAvailableSignal. SourceTarget maps between the stored name
 * and an entry of that list, and returns Empty while no real signal has been added.
 */
using Melnotro.Data.Dimensional;

using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.ViewModels.Common.Rules.Common;
using ConstraintsManager.UI.Helpers;

using Infrastructure.Messaging.Interfaces;

using System.Collections.ObjectModel;
using System.Linq;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.HighSpeed;

internal class MatchedLengthsViewModel : BaseRuleViewModel<IMatchedLengthsData>
{
    /// <summary>
    /// A list of all available signals.
    /// </summary>
    public ObservableCollection<MatchedLengthSignalsViewModel> AvailableSignals { get; } =
        new ObservableCollection<MatchedLengthSignalsViewModel>();

    public MatchedLengthsViewModel(IMatchedLengthsData ruleData,
        IRepository repository,
        IMessenger messenger,
        IUndoManager undoManager,
        IRuleInfoProvider ruleInfoProvider) : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
    {
        // Empty goes in first, so IsSourceTargetAvailable can read a count above one as meaning
        // that real signals exist.
        AvailableSignals.Add(MatchedLengthSignalsViewModel.Empty);
    }
    //=== General Settings ====//
    public LengthValue Tolerance
    {
        get => RuleData.Tolerance;
        set => SetValue(value, (data, val) => Repository.Rules.SetMatchedLengthsTolerance(data, val));
    }
    public TimePicosecondValue Delay
    {
        get => RuleData.Delay;
        set => SetValue(value, (data, val) => Repository.Rules.SetMatchedLengthsDelay(data, val));
    }
    /// <summary>
    /// This property has no setter, so this view model cannot change the flag.
    /// </summary>
    public bool WithinDiffPairLength => RuleData.WithinDiffPairLength;

    public bool UseDelayUnits
    {
        get => RuleData.UseDelayUnits;
        set => SetValue(value, (data, val) => Repository.Rules.SetMatchedLengthsUseDelayUnits(data, val));
    }

    //=== Source/Target pair setup ====//
    public MatchedLengthSignalsViewModel SourceTarget
    {
        get
        {
            // With only Empty in the list there is nothing to pick, so Empty is returned without
            // looking at the stored name.
            if (!IsSourceTargetAvailable)
            {
                return MatchedLengthSignalsViewModel.Empty;
            }

            // Matches the stored name to an entry by exact, case-sensitive comparison; if no entry
            // matches, the result is null.
            return AvailableSignals.FirstOrDefault(signal => string.Equals(RuleData.SourceTarget, signal.Name));
        }
        // Only the entry's name is stored; a null entry stores a null name.
        set => SetValue(value?.Name, (data, val) => Repository.Rules.SetMatchedLengthsSourceTarget(data, val));
    }

    public bool PhaseMatching
    {
        get => RuleData.PhaseMatching;
        set => SetValue(value, (data, val) => Repository.Rules.SetMatchedLengthsPhaseMatching(data, val));
    }
    public LengthValue PhaseTolerance
    {
        get => RuleData.PhaseTolerance;
        set => SetValue(value, (data, val) => Repository.Rules.SetMatchedLengthsPhaseTolerance(data, val));
    }
    public TimePicosecondValue PhaseDelayTolerance
    {
        get => RuleData.PhaseDelayTolerance;
        set => SetValue(value, (data, val) => Repository.Rules.SetMatchedLengthsPhaseDelayTolerance(data, val));
    }
    public LengthValue PhaseDistance
    {
        get => RuleData.PhaseDistance;
        set => SetValue(value, (data, val) => Repository.Rules.SetMatchedLengthsPhaseDistance(data, val));
    }

    /// <summary>
    /// Should the check be made or not
    /// </summary>
    public bool IsPCBRulesDiffpairPhaseMatchingAvailable => DXPHelper.IsPCBRulesDiffpairPhaseMatchingAvailable();

    public bool IsSourceTargetAvailable => AvailableSignals.Count > 1;

    public void AddAvailableSignal(MatchedLengthSignalsViewModel newSignal)
    {
        AvailableSignals.Add(newSignal);
        // Raised by hand because the count-based flag has no setter of its own; for example,
        // adding the first real signal takes the count from 1 to 2 and makes the flag true.
        OnPropertyChanged(nameof(IsSourceTargetAvailable));
    }
}
