using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.HighSpeed;

/// <summary>
/// A matched-lengths rule: the tolerance nets are matched to, as a length or a delay, and the phase
/// matching of differential pairs.
/// </summary>
public class MatchedLengthsData : RuleData, IMatchedLengthsData
{
    public override RuleType RuleType => RuleType.MatchedLengths;

    public LengthValue Tolerance { get; set; }
    public TimePicosecondValue Delay { get; set; }
    public bool UseDelayUnits { get; set; }
    public bool WithinDiffPairLength { get; set; }
    public bool PhaseMatching { get; set; }
    public LengthValue PhaseDistance { get; set; }
    public LengthValue PhaseTolerance { get; set; }
    public TimePicosecondValue PhaseDelayTolerance { get; set; }
    public string SourceTarget { get; set; }
}
