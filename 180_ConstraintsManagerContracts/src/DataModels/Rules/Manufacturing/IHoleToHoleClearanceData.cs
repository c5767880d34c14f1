using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;

/// <summary>
/// A hole-to-hole clearance rule.
/// </summary>
public interface IHoleToHoleClearanceData : IRuleData
{
    LengthValue Clearance { get; }
    bool AllowStackedMicroVia { get; }
}
