using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;

/// <summary>
/// A parallel-segment rule: the longest run allowed at a gap.
/// </summary>
public interface IParallelSegmentData : IRuleData
{
    LengthValue Gap { get; }
    LengthValue Limit { get; }
    LayerCheckingType CheckingType { get; }
}
