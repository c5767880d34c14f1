using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Routing;

/// <summary>
/// One signal layer of a neck-down rule: its length there, none where the layer has no neck-down.
/// </summary>
public class RoutingNeckDownByLayerData : IRoutingNeckDownByLayerData
{
    public RoutingNeckDownByLayerData(IRuleData rule)
    {
        Rule = rule;
    }

    public IRuleData Rule { get; }
    public int Order { get; set; }
    public uint LayerId { get; set; }
    public string LayerName { get; set; }
    public uint LayerColor { get; set; }
    public LayerType LayerType { get; set; }
    public LengthValue? Length { get; set; }
}
