using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Module.DataModels.Constraints;

namespace ConstraintsManager.Module.DataModels.Groups;

/// <summary>
/// The clearance constraint of a net group, filed under the group's scope.
/// </summary>
internal class NetGroupData : ClearanceConstraintData
{
    public NetGroupData(IGroupScopeData scope) : base(scope)
    {
    }

    public new IGroupScopeData Scope => (IGroupScopeData)base.Scope;

    /// <summary>
    /// The group's rules as the clearance constraint of one member: a clone of this data (rules
    /// cloned too when deepCopy) under the member's scope. GroupsRepository expands groups into
    /// their members with it.
    /// </summary>
    public IClearanceConstraintData CloneAsClearanceData(IScopeData memberScope, bool deepCopy, IRulesRepository? rulesRepository)
    {
        var clone = Clone(deepCopy, rulesRepository);
        var result = new ClearanceConstraintData(memberScope)
        {
            IsConstraintSetAssigned = clone.IsConstraintSetAssigned
        };

        foreach (var entry in clone.ScopesToClearanceRulesMap)
        {
            result.ScopesToClearanceRulesMap.Add(entry.Key, entry.Value);
        }

        foreach (var entry in clone.ScopesToCreepageRulesMap)
        {
            result.ScopesToCreepageRulesMap.Add(entry.Key, entry.Value);
        }

        foreach (var entry in clone.ScopesToZAxisClearanceRulesMap)
        {
            result.ScopesToZAxisClearanceRulesMap.Add(entry.Key, entry.Value);
        }

        foreach (var entry in clone.AssignedConstraintsSets)
        {
            result.AssignedConstraintsSets.Add(entry.Key, entry.Value);
        }

        return result;
    }
}
