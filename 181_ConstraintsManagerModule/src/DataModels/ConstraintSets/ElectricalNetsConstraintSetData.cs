/*
 * Models an electrical nets constraint set, which holds at most one rule for each rule type in a
 * map created with the object.
 */
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.Module.DataModels.ConstraintSets;

/// <summary>
/// An electrical nets constraint set: one rule per rule type.
/// </summary>
public class ElectricalNetsConstraintSetData : ConstraintSetData, IElectricalNetsConstraintSetData
{
    public ElectricalNetsConstraintSetData() : this(Guid.NewGuid())
    {
    }

    public ElectricalNetsConstraintSetData(Guid identity) : base(identity)
    {
    }

    public override ConstraintSetType Type => ConstraintSetType.ElectricalNets;
    public Dictionary<RuleType, IRuleData> RuleByTypeMap { get; } = new();
    /// <summary>
    /// The same dictionary as RuleByTypeMap, offered read-only, so edits through the writable map
    /// show here at once.
    /// </summary>
    public IReadOnlyDictionary<RuleType, IRuleData> RulesByTypeMap => RuleByTypeMap;
}
