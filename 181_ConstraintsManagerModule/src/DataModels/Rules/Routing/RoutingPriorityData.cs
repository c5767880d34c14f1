using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;

namespace ConstraintsManager.Module.DataModels.Rules.Routing;

/// <summary>
/// A routing priority rule: the priority the router gives the nets in scope.
/// </summary>
public class RoutingPriorityData : RuleData, IRoutingPriorityData
{
    public override RuleType RuleType => RuleType.RoutingPriority;

    public int RoutingPriority { get; set; }

    public bool CopyFrom(IRuleData source)
    {
        if (source is not RoutingPriorityData rule)
        {
            return false;
        }
        RoutingPriority = rule.RoutingPriority;
        return true;
    }
}
