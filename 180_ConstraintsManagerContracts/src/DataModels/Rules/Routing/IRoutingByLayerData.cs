namespace ConstraintsManager.Contracts.DataModels.Rules.Routing;

/// <summary>
/// One layer of a routing-layers rule: whether routing on it is allowed.
/// </summary>
public interface IRoutingByLayerData
{
    IRuleData Rule { get; }
    uint Identity { get; }
    string Name { get; }
    int Order { get; }
    bool IsEnabled { get; }
}
