using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.HighSpeed;

/// <summary>
/// A parallel-segment rule: the longest run allowed at a gap.
/// </summary>
public class ParallelSegmentData : RuleData, IParallelSegmentData
{
    public override RuleType RuleType => RuleType.ParallelSegment;

    public LengthValue Gap { get; set; }
    public LengthValue Limit { get; set; }
    public LayerCheckingType CheckingType { get; set; }
}
