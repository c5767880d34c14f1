using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.Plane;

/// <summary>
/// A power-plane clearance rule.
/// </summary>
public interface IPlaneClearanceData : IRuleData
{
    LengthValue Clearance { get; }
}
