using ConstraintsManager.Contracts.DataModels.ConstraintNodes;
using RT_SchConstraintsManager;

namespace ConstraintsManager.Module.DataModels.ConstraintNodes;

/// <summary>
/// A constraint node keeps its from-to role as the number the host gave; the pin pair generators
/// compare it as the host's role kind.
/// </summary>
public static class ConstraintNodeDataExtensions
{
    public static TConstraintFromToRole FromToRoleAsEnum(this IConstraintNodeData node) =>
        (TConstraintFromToRole)node.FromToRole;
}
