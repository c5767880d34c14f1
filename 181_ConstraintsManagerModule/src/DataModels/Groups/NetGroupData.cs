using ConstraintsManager.Contracts.DataModels.Scopes;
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
}
