using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.Placement;

/// <summary>
/// A component height rule.
/// </summary>
public interface IHeightData : IRuleData
{
    LengthValue Minimum { get; }
    LengthValue Preferred { get; }
    LengthValue Maximum { get; }
}
