using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Routing;

/// <summary>
/// One pad/via template a routing via style rule may use, owned by that rule.
/// </summary>
public class RoutingViasTemplateData : IRoutingViasTemplateData
{
    public RoutingViasTemplateData(IRuleData rule)
    {
        Rule = rule;
    }

    public IRuleData Rule { get; }
    public string TemplateId { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string Library { get; set; }
    public bool IsEnabled { get; set; }
    public LengthValue HoleSize { get; set; }
    public LengthValue MinDiameter { get; set; }
    public LengthValue MaxDiameter { get; set; }
}
