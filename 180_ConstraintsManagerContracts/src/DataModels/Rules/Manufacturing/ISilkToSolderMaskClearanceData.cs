using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;

/// <summary>
/// A silk-to-solder-mask clearance rule.
/// </summary>
public interface ISilkToSolderMaskClearanceData : IRuleData
{
    LengthValue Clearance { get; }
    ClearanceCheckingMode Mode { get; }
}
