/*
 * Holds a routing corners rule: the corner kind and a minimum and maximum setback, all plain
 * settable properties, with no ordering kept between the two setbacks.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Routing;

/// <summary>
/// A routing corners rule.
/// </summary>
public class RoutingCornersData : RuleData, IRoutingCornersData
{
    public override RuleType RuleType => RuleType.RoutingCorners;

    public RoutingCornerType CornerType { get; set; }
    public LengthValue MinSetBack { get; set; }
    public LengthValue MaxSetBack { get; set; }
}
