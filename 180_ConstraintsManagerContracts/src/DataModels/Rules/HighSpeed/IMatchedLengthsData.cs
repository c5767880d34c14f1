using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;

/// <summary>
/// A matched-lengths rule: the tolerance nets are matched to, as a length or a delay, and the phase
/// matching of differential pairs.
/// </summary>
public interface IMatchedLengthsData : IRuleData
{
    LengthValue Tolerance { get; }
    TimePicosecondValue Delay { get; }
    bool UseDelayUnits { get; }
    bool WithinDiffPairLength { get; }
    bool PhaseMatching { get; }
    LengthValue PhaseDistance { get; }
    LengthValue PhaseTolerance { get; }
    TimePicosecondValue PhaseDelayTolerance { get; }
    string SourceTarget { get; }
}
