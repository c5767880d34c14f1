using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;

/// <summary>
/// A minimum annular ring rule.
/// </summary>
public interface IMinimumAnnularRingData : IRuleData
{
    LengthValue Thickness { get; }
}
