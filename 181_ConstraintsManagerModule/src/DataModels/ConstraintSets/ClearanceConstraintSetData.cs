/*
 * Models a clearance constraint set: a layer-to-rule map plus one creepage and one Z-axis
 * clearance rule. The map is created with the object and never replaced, so callers fill it in
 * place.
 */
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;

namespace ConstraintsManager.Module.DataModels.ConstraintSets;

/// <summary>
/// A clearance constraint set: clearance rules per layer, plus one creepage and one Z-axis
/// clearance rule.
/// </summary>
public class ClearanceConstraintSetData : ConstraintSetData, IClearanceConstraintSetData
{
    public ClearanceConstraintSetData() : this(Guid.NewGuid())
    {
    }

    public ClearanceConstraintSetData(Guid identity) : base(identity)
    {
    }

    public override ConstraintSetType Type => ConstraintSetType.Clearances;
    public Dictionary<ILayerData, IRuleData> ClearanceRulesMap { get; } = new();
    /// <summary>
    /// The interface reads the same dictionary, so changes made through the writable map show to
    /// its readers at once.
    /// </summary>
    IReadOnlyDictionary<ILayerData, IRuleData> IClearanceConstraintSetData.ClearanceRulesMap => ClearanceRulesMap;
    public ICreepageData CreepageRule { get; set; }
    public IZAxisClearanceData ZAxisClearanceRule { get; set; }
}
