/*
 * Models a physical constraint set whose rules are keyed by rule type, one each, in a map made
 * with the object.
 */
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.Module.DataModels.ConstraintSets;

/// <summary>
/// A physical constraint set: one rule per rule type.
/// </summary>
public class PhysicalConstraintSetData : ConstraintSetData, IPhysicalConstraintSetData
{
    public PhysicalConstraintSetData() : this(Guid.NewGuid())
    {
    }

    public PhysicalConstraintSetData(Guid identity) : base(identity)
    {
    }

    public override ConstraintSetType Type => ConstraintSetType.Physical;
    public Dictionary<RuleType, IRuleData> RuleByTypeMap { get; } = new();
    /// <summary>
    /// This read-only view shares its dictionary with RuleByTypeMap, so the two never differ.
    /// </summary>
    public IReadOnlyDictionary<RuleType, IRuleData> RulesByTypeMap => RuleByTypeMap;
}
