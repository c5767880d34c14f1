using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.Electrical;

/// <summary>
/// A clearance rule along the board's Z axis.
/// </summary>
public interface IZAxisClearanceData : IRuleData
{
    LengthValue Distance { get; }
}
