using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;

namespace ConstraintsManager.Module.DataModels.Rules.Routing;

/// <summary>
/// One signal layer of a routing-layers rule: whether routing on it is allowed.
/// </summary>
public class RoutingByLayerData : IRoutingByLayerData
{
    public RoutingByLayerData(IRuleData rule)
    {
        Rule = rule;
    }

    public IRuleData Rule { get; }
    public uint Identity { get; set; }
    public string Name { get; set; }
    public int Order { get; set; }
    public bool IsEnabled { get; set; }
}
