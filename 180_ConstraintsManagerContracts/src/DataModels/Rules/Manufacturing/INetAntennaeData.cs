using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;

/// <summary>
/// A net-antennae rule.
/// </summary>
public interface INetAntennaeData : IRuleData
{
    LengthValue Tolerance { get; }
}
