/*
 * Models a differential pairs constraint set. It keeps at most one rule per rule type in a map
 * that is made with the object and never replaced.
 */
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.Module.DataModels.ConstraintSets;

/// <summary>
/// An electrical differential pairs constraint set: one rule per rule type.
/// </summary>
public class ElectricalDiffPairsConstraintSetData : ConstraintSetData, IElectricalDiffPairsConstraintSetData
{
    public ElectricalDiffPairsConstraintSetData() : this(Guid.NewGuid())
    {
    }

    public ElectricalDiffPairsConstraintSetData(Guid identity) : base(identity)
    {
    }

    public override ConstraintSetType Type => ConstraintSetType.DifferentialPairs;
    public Dictionary<RuleType, IRuleData> RuleByTypeMap { get; } = new();
    /// <summary>
    /// Returns the same dictionary as RuleByTypeMap, typed as read-only, so a change to one shows
    /// in the other at once.
    /// </summary>
    public IReadOnlyDictionary<RuleType, IRuleData> RulesByTypeMap => RuleByTypeMap;
}
