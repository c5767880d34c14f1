using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;

/// <summary>
/// A stub-length rule.
/// </summary>
public interface IStubLengthData : IRuleData
{
    LengthValue Length { get; }
}
