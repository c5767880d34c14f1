using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;

/// <summary>
/// A minimum solder-mask sliver rule.
/// </summary>
public interface IMinimumSolderMaskSliverData : IRuleData
{
    LengthValue Sliver { get; }
}
