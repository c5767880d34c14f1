/*
 * Gives module code writable dictionaries in place of the read-only maps of the public clearance
 * constraint interface. The maps are keyed by scope and hold the per-layer clearance rules, the
 * assigned clearance sets, and the creepage and Z-axis rules.
 */
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories.Parts;

namespace ConstraintsManager.Module.DataModels.Constraints;

/// <summary>
/// The module's writable view of a clearance constraint: the maps the repositories edit in place.
/// </summary>
internal interface IInternalClearanceConstraintData : IClearanceConstraintData
{
    new Dictionary<IScopeData, IReadOnlyDictionary<ILayerData, IRuleData>> ScopesToClearanceRulesMap { get; }
    new Dictionary<IScopeData, IClearanceConstraintSetData> AssignedConstraintsSets { get; }
    new Dictionary<IScopeData, IRuleData> ScopesToCreepageRulesMap { get; }
    new Dictionary<IScopeData, IRuleData> ScopesToZAxisClearanceRulesMap { get; }

    /// <summary>
    /// Returns the internal type, so a clone keeps the writable maps. The rules repository argument
    /// may be left out.
    /// </summary>
    IInternalClearanceConstraintData Clone(bool deepCopy, IRulesRepository? rulesRepository = null);
}
