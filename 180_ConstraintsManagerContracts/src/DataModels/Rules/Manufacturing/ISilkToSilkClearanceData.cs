using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;

/// <summary>
/// A silk-to-silk clearance rule.
/// </summary>
public interface ISilkToSilkClearanceData : IRuleData
{
    LengthValue Clearance { get; }
}
