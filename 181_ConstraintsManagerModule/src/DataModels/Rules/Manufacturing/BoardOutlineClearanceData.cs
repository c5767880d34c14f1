/*
 * Models a board-outline clearance rule: a minimum length plus a map from clearance key to a
 * clearance for each object kind.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Manufacturing;

/// <summary>
/// A board-outline clearance rule, with a clearance per object kind.
/// </summary>
public class BoardOutlineClearanceData : RuleData, IBoardOutlineClearanceData
{
    public override RuleType RuleType => RuleType.BoardOutlineClearance;

    public LengthValue Minimum { get; set; }
    public Dictionary<ClearanceKey, IClearanceByTypeData> ClearanceByObjectTypeMatrix { get; } = new();
    /// <summary>
    /// The interface sees the same dictionary read-only, so entries added through the class appear
    /// there at once.
    /// </summary>
    IReadOnlyDictionary<ClearanceKey, IClearanceByTypeData> IBoardOutlineClearanceData.ClearanceByObjectTypeMatrix => ClearanceByObjectTypeMatrix;
}
