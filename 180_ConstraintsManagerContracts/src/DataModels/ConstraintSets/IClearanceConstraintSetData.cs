using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;

namespace ConstraintsManager.Contracts.DataModels.ConstraintSets;

/// <summary>
/// A clearance constraint set: clearances per layer, creepage and Z-axis clearance.
/// </summary>
public interface IClearanceConstraintSetData : IConstraintSetData
{
    IReadOnlyDictionary<ILayerData, IRuleData> ClearanceRulesMap { get; }
    ICreepageData CreepageRule { get; }
    IZAxisClearanceData ZAxisClearanceRule { get; }
}
