using ConstraintsManager.Contracts.DataModels.Rules.Primitives;

namespace ConstraintsManager.Contracts.DataModels.Rules.Electrical;

/// <summary>
/// A same-net clearance rule: one clearance per layer.
/// </summary>
public interface ISameNetClearanceData : IPhysicalClearanceData
{
}
