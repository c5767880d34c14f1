using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;

namespace ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;

/// <summary>
/// A board-outline clearance rule, with a clearance per object kind.
/// </summary>
public interface IBoardOutlineClearanceData : IRuleData
{
    LengthValue Minimum { get; }
    IReadOnlyDictionary<ClearanceKey, IClearanceByTypeData> ClearanceByObjectTypeMatrix { get; }
}
